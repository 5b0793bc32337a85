using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Amelia.SharedComponents.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;

using Vector = System.Windows.Vector;


namespace LANNOLOR.Amelia.Tools.ToolCommon
{
    /// <summary>
    /// Some helper functions
    /// </summary>
    public class ToolUtil
    {




        /// <summary>
        /// Judge if the string is the correct number string
        /// </summary>
        /// <param name="strNumber"> string will be judged</param>
        /// <returns> true, the input string is a correct number; false, the input string is not a correct number</returns>
        public static bool IsCorrectInput(string strNumber)
        {

            // Only checks for non-blank text; "abc" passes, so this does not prove the string
            // parses as a number.
            if (strNumber != null && strNumber.Trim().Length > 0)
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Convert string to the decimal value
        /// </summary>
        /// <param name="needcheck"> the string to be converted</param>
        /// <param name="styles">NumberStyles.Currency </param>
        /// <param name="provider"> format </param>
        /// <returns> the decimal value </returns>
        public static decimal DecimalParse(string needcheck, NumberStyles styles, IFormatProvider provider)
        {

            if (needcheck != null && needcheck.Length > 0)
            {
                try
                {
                    if (provider == null)
                    {
                        // A negative styles value is used as "no style given" and falls back to
                        // the default parse overloads.
                        if (styles < 0)
                        {
                            return decimal.Parse(needcheck);
                        }
                        else
                        {
                            return decimal.Parse(needcheck, styles);
                        }
                    }
                    else
                    {
                        if (styles < 0)
                        {
                            return decimal.Parse(needcheck, provider);
                        }
                        else
                        {
                            return decimal.Parse(needcheck, styles, provider);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Parse failures are shown to the user and then yield 0, so a caller cannot
                    // tell bad input from a real zero.
                    MessageBox.Show("needcheck can't convert to decimal " + ex.Message);
                }

            }

            return 0;

        }

        /// <summary>
        /// Convert string to the decimal value
        /// </summary>
        /// <param name="strNumber"> the string to be converted</param>
        /// <returns> the decimal value </returns>
        public static decimal DecimalParse(string strNumber)
        {
            // Currency style allows symbols, thousands separators and parentheses in the current
            // culture, e.g. "(1,234.50)" gives -1234.50.
            return DecimalParse(strNumber, NumberStyles.Currency, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// refer to compareFloatValues
        /// </summary>
        public static bool compareFloatValue(double size1, double size2, double dif)
        {
            if (double.IsNaN(size1) || double.IsNaN(size2))
            {
                return false;
            }

            // Both zero is handled first because a zero base below would divide by zero.
            if ((size1 == 0) && (size2 == 0))
            {
                return true;
            }
            // The smaller value is the base, so the check is relative: 100 vs 101 gives |−1/100| =
            // 0.01. A negative smaller value makes the ratio negative.
            double base1 = (size1 < size2) ? size1 : size2;
            double temp = Math.Abs((size1 - size2) / base1);

            // Truncating to thousandths means dif 0.01 allows a ratio up to 0.010999; 0.01 → 10 ≥
            // 10 passes. Floor keeps an infinite ratio (a zero base) infinite, so it fails.
            temp = Math.Floor(temp * 1000);

            if ((int)(dif * 1000) >= temp)
            {
                return true;
            }

            else
            {
                return false;
            }

        }



        /// <summary>
        /// Return true if the value of f1 and f2 equals with a precision defined by the difference between f1 and f2 given by dif
        ///  if f1 IsNaN(i.e double.IsNaN(f1)==true)  or f2 IsNaN or dif NaN will return false
        /// </summary>
        /// <param name="f1"> first value to judge </param>
        /// <param name="f2"> second value to judge </param>
        /// <param name="dif"> the precision defined by the difference between f1 and f2 </param>
        /// <returns>true, the value of f1 and f2 equals with a precision defined by the difference between f1 and f2 ;
        /// false, the value of f1 and f2 equals with a precision defined by the difference between f1 and f2 </returns>
        public static bool compareFloatValues(double f1, double f2, float dif)
        {
            if (double.IsNaN(f1) || double.IsNaN(f2) || double.IsNaN(dif))
            {
                return false;
            }
            // Absolute tolerance; dif is a float, so e.g. 0.1f widens slightly to 0.100000001
            // before the comparison.
            return (Math.Abs(f1 - f2) <= dif);

        }


        /// <summary>
        /// Compared two number, if the difference between the two number <= dif, return true, otherwise return false 
        /// </summary>
        /// <param name="size1"> first input number</param>
        /// <param name="size2"> second input number </param>
        /// <param name="dif"> the difference </param>
        /// <returns> true, the difference between the two number <= dif; false, the difference between the two number greater than dif</returns>
        public static bool compareFloatSubDif(double size1, double size2, double dif)
        {
            bool result = false;
            if (double.IsNaN(size1) || double.IsNaN(size2))
            {
                return false;
            }



            double temp = Math.Abs(size1 - size2);
            // A NaN dif sorts below every number in CompareTo, so it always yields false.
            if (dif.CompareTo(temp) >= 0)
            {
                result = true;
            }


            return result;
        }


        /// <summary>
        /// Compared two objects, if the difference between the two objects <= dif, return true, otherwise return false
        /// </summary>
        /// <param name="o1"> first input object</param>
        /// <param name="o2"> second input object </param>
        /// <param name="dif"> the difference </param>
        /// <returns> true, the difference between the two number <= dif; false, the difference between the two number greater than dif</returns>
        public static bool compareFloatObject(object o1, object o2, float dif)
        {
            // Database nulls never compare equal, even to each other.
            if (o1 == DBNull.Value || o2 == DBNull.Value)
            {
                return false;
            }

            // Going through decimal accepts strings and numeric boxes alike; a null object
            // converts to 0.
            float size1 = (float)Convert.ToDecimal(o1);
            float size2 = (float)Convert.ToDecimal(o2);

            // This uses the relative, thousandths-truncated comparison, not an absolute
            // difference.
            return compareFloatValue(size1, size2, dif);
        }



        /// <summary>
        /// Compute the angle value among the given points
        /// </summary>
        /// <param name="p0">Point0</param>
        /// <param name="p1">Point1</param>
        /// <param name="p2">Point2</param>
        /// <returns>Angle value with degree as the unit</returns>

        public static double computeAngle(Point2D p0, Point2D p1, Point2D p2)
        {

            double x0, y0, x1, y1, x2, y2;
            x0 = p0.X; y0 = p0.Y;
            x1 = p1.X; y1 = p1.Y;
            x2 = p2.X; y2 = p2.Y;

            double s0 = Math.Sqrt((x1 - x0) * (x1 - x0) + (y1 - y0) * (y1 - y0));
            double s1 = Math.Sqrt((x2 - x0) * (x2 - x0) + (y2 - y0) * (y2 - y0));
            // The tiny subtraction nudges a dot product of exactly s0*s1 below 1; for large vectors
            // rounding can still push the cosine past ±1, so it is clamped before Acos.
            double dotProduct = (x1 - x0) * (x2 - x0) + (y1 - y0) * (y2 - y0) - 0.0000000001;

            double cos;

            // A zero-length arm has no direction, so the angle is undefined.
            if (s0 > 0 && s1 > 0)
            {
                cos = dotProduct / s0 / s1;
            }
            else
            {

                return double.NaN;

            }
            // Acos gives 0..π, so the result is 0..180 degrees with no sign; e.g. arms (1,0) and
            // (0,1) give 90.
            double angle = Math.Acos(Math.Max(-1, Math.Min(1, cos)));
            angle = angle * 180 / Math.PI;

            return angle;

        }


        /// <summary>
        /// Constructs a angle bisector line to the input latest drawn pipe drawn and nodePoint 
        /// </summary>
        /// <param name="FromPoint"> from point</param>
        /// <param name="NodePoint">Node point</param>
        /// <param name="ToPoint">To point</param>
        /// <param name="snapDistance">the length of the line</param>
        /// <returns> Point B</returns>
        public static Point2D ConstructAngleBisector(Point2D FromPoint, Point2D NodePoint, Point2D ToPoint, double snapDistance)
        {


            Vector v1 = new Vector(FromPoint.X - NodePoint.X, FromPoint.Y - NodePoint.Y);
            Vector v2 = new Vector(ToPoint.X - NodePoint.X, ToPoint.Y - NodePoint.Y);
            Point2D PointB = new Point2D();
            // Signed angle from the To arm to the From arm in degrees, −180..180.
            double angle0 = Vector.AngleBetween(v2, v1);
            if (Double.IsNaN(angle0))
            {
                return null;
            }
            // A horizontal reference gives the To arm's absolute direction measured from the +X
            // axis; any positive offset would work.
            Point2D RefPoint = new Point2D(NodePoint.X + 10, NodePoint.Y);
            v1 = new Vector(RefPoint.X - NodePoint.X, RefPoint.Y - NodePoint.Y);
            // Adding half the signed sweep turns from the To arm toward the From arm. E.g. To
            // along +X and From along +Y: 0 + 90/2 = 45°.
            double angle = Vector.AngleBetween(v1, v2) + angle0 / 2;
            // The bisector point lies snapDistance from the node along that direction; at 45° and
            // distance 10 it is (7.07, 7.07) from the node.
            PointB.X = snapDistance * Math.Cos(angle * Math.PI / 180) + NodePoint.X;
            PointB.Y = snapDistance * Math.Sin(angle * Math.PI / 180) + NodePoint.Y;

            return PointB;



        }

        /// <summary>
        /// Scales the segment by dDistance from its start: dDistance 2 doubles the length, 1
        /// returns the end point. Needs at least two points.
        /// </summary>
        public static Point2D ExtendLine(List<Point2D> pEdgeLine, double dDistance)
        {
            Point2D pMouseEnd = new Point2D();
            double dX = pEdgeLine[1].X - pEdgeLine[0].X;
            double dY = pEdgeLine[1].Y - pEdgeLine[0].Y;
            pMouseEnd.X = pEdgeLine[1].X + (dX * (dDistance - 1));
            pMouseEnd.Y = pEdgeLine[1].Y + (dY * (dDistance - 1));
            return pMouseEnd;
        }

        #region 去除用双浮点数存贮NULL值

        public static bool IsDefined(double? x)
        {
            return x.HasValue;
        }

        #endregion

        #region 将修改伤X相关代码的工具方法

        /// <summary>
        ///获取层级
        /// </summary>
        public static List<Layers> GetLayerNames()
        {
            // Lists members in ascending underlying value order, not in declaration order.
            return Enum.GetValues(typeof(Layers)).Cast<Layers>().ToList();
        }

        #endregion 

        /// <summary>
        /// 获取网络层级类型
        /// </summary>
        public static List<NetorkLayers> NetowrkGetLayerNames()
        {
            return Enum.GetValues(typeof(NetorkLayers)).Cast<NetorkLayers>().ToList();
        }

        /// <summary>
        /// 获取层级的中文表名
        /// </summary>
        public static string GetLayerTableName(Enum value)
        {
            // GetField returns null for a value that has no named member, such as combined flags,
            // and fi is then dereferenced.
            FieldInfo fi = value.GetType().GetField(value.ToString());

            System.ComponentModel.DescriptionAttribute[] attributes =
                     (System.ComponentModel.DescriptionAttribute[])fi.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);

            if (attributes != null && attributes.Length > 0)
            {
                return attributes[0].Description;
            }
            else
            {
                // With no Description attribute the member name serves as the display name.
                return value.ToString();
            }
        }

        /// <summary>
        /// 获取层级的中文表名
        /// </summary>
        public static string GetLayerTableName(string value)
        {
            // Enum.Parse is case-sensitive here and throws for names that are not Layers members.
            return GetLayerTableName((Layers)Enum.Parse(typeof(Layers), value));
        }

        /// <summary>
        /// 获取两点之间的距离
        /// </summary>
        public static double GetDistance(Point2D pointA, Point2D pointB)
        {
            double dx = pointA.X - pointB.X;
            double dy = pointA.Y - pointB.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
