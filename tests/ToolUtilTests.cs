/*
 * Checks numeric input handling, tolerance comparisons, plane geometry and layer table names with
 * fixed worked values. Parsing tests pin the culture either by passing InvariantCulture or by
 * setting CurrentCulture and restoring it afterwards. Cases that show a message box run through
 * MessageBoxCloser, which counts the forms it closes. Geometry tests use exact or rounded expected
 * coordinates worked out from the inputs.
 */
using LANNOLOR.Amelia.SharedComponents;
using LANNOLOR.Amelia.SharedComponents.Constants;
using System;
using System.Collections.Generic;
using System.Globalization;
using Xunit;

namespace LANNOLOR.Amelia.Tools.ToolCommon.Tests
{
    /// <summary>
    /// Numeric input, tolerance comparisons, plane geometry and layers
    /// </summary>
    public class ToolUtilTests
    {
        private static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

        [Fact]
        public void NumericInputIsCheckedAndParsed()
        {
            // Whitespace alone counts as incorrect input.
            Assert.False(ToolUtil.IsCorrectInput("  "));
            Assert.True(ToolUtil.IsCorrectInput("12"));
            Assert.Equal(-1234.50m, ToolUtil.DecimalParse("(1,234.50)", NumberStyles.Currency, Invariant));
            Assert.True(ToolUtil.IsDefined(1.5));
            Assert.False(ToolUtil.IsDefined(null));
        }

        [Fact]
        public void DecimalParseReadsCurrencyUnderCurrentCulture()
        {
            CultureInfo before = CultureInfo.CurrentCulture;
            // DecimalParse without a culture uses CurrentCulture, so it is pinned here and
            // restored in finally even if the assertion fails.
            CultureInfo.CurrentCulture = Invariant;
            try
            {
                Assert.Equal(-1234.50m, ToolUtil.DecimalParse("(1,234.50)"));
            }
            finally
            {
                CultureInfo.CurrentCulture = before;
            }
        }

        [Fact]
        public void NegativeStylesTakeTheDefaultParse()
        {
            // A negative NumberStyles value is not a valid style combination; the test expects the
            // default parse instead, even with a null provider.
            Assert.Equal(12.5m, ToolUtil.DecimalParse("12.5", (NumberStyles)(-1), Invariant));
            Assert.Equal(-7m, ToolUtil.DecimalParse("-7", (NumberStyles)(-1), null));
        }

        [Fact]
        public void NoNumberShowsMessageAndGivesZero()
        {
            int closed;
            // Unparsable text shows one message box and yields 0.
            decimal value = MessageBoxCloser.Run(() => ToolUtil.DecimalParse("abc"), out closed);
            Assert.Equal(0m, value);
            Assert.Equal(1, closed);
        }

        [Fact]
        public void CompareFloatValueUsesRelativeThousandths()
        {
            // Relative check: 1/100 = 0.01 passes at tolerance 0.01, 2/100 = 0.02 fails, 0 vs 0
            // passes, 0 vs 5 fails, and NaN never matches itself.
            Assert.True(ToolUtil.compareFloatValue(100, 101, 0.01));
            Assert.False(ToolUtil.compareFloatValue(100, 102, 0.01));
            Assert.True(ToolUtil.compareFloatValue(0, 0, 0.01));
            Assert.False(ToolUtil.compareFloatValue(0, 5, 0.01));
            Assert.False(ToolUtil.compareFloatValue(double.NaN, double.NaN, 0.01));
        }

        [Fact]
        public void AbsoluteComparisonsAllowDifUpToIt()
        {
            // Absolute check: a gap of 0.05 is within 0.1 and 0.2 is not; compareFloatSubDif
            // accepts a gap exactly equal to dif (5 vs 5.5 at 0.5); a NaN tolerance fails.
            Assert.True(ToolUtil.compareFloatValues(1.0, 1.05, 0.1f));
            Assert.False(ToolUtil.compareFloatValues(1.0, 1.2, 0.1f));
            Assert.False(ToolUtil.compareFloatValues(1.0, 1.0, float.NaN));
            Assert.True(ToolUtil.compareFloatSubDif(5, 5.5, 0.5));
            Assert.False(ToolUtil.compareFloatSubDif(5, 6, 0.5));
            Assert.False(ToolUtil.compareFloatSubDif(5, 5, double.NaN));
        }

        [Fact]
        public void CompareFloatObjectConvertsAndRejectsDBNull()
        {
            // The string "100" is converted to a number: 0.5/100 is within 0.01, 2/100 is not, and
            // DBNull never compares.
            Assert.True(ToolUtil.compareFloatObject("100", 100.5, 0.01f));
            Assert.False(ToolUtil.compareFloatObject("100", 102.0, 0.01f));
            Assert.False(ToolUtil.compareFloatObject(DBNull.Value, DBNull.Value, 0.01f));
        }

        [Fact]
        public void PlaneGeometry()
        {
            Point2D origin = new Point2D(0, 0);
            Assert.Equal(90, ToolUtil.computeAngle(origin, new Point2D(1, 0), new Point2D(0, 1)), 6);
            Point2D station = new Point2D(500000, 3000000);
            // The two offsets (10, 770) and (20, 1540) point the same way, so the angle must be
            // exactly 0 even at large coordinates.
            Assert.Equal(0, ToolUtil.computeAngle(station, new Point2D(500010, 3000770), new Point2D(500020, 3001540)));
            // A 3-4-5 triangle.
            Assert.Equal(5, ToolUtil.GetDistance(origin, new Point2D(3, 4)));

            // (5, 3) is the first point plus twice the vector (2, 1) from the first point to the
            // second.
            Point2D end = ToolUtil.ExtendLine(new List<Point2D> { new Point2D(1, 1), new Point2D(3, 2) }, 2);
            Assert.Equal(5, end.X);
            Assert.Equal(3, end.Y);
        }

        [Fact]
        public void ComputeAngleOfZeroLengthArmIsNaN()
        {
            Point2D node = new Point2D(2, 2);
            // The From arm has zero length, so the angle is expected to be NaN.
            Assert.True(double.IsNaN(ToolUtil.computeAngle(node, node, new Point2D(0, 1))));
        }

        [Fact]
        public void AngleBisectorLiesBetweenTheArms()
        {
            // To arm along +X, From arm along +Y; both signed angles are non-negative, where Mono agrees with .NET Framework.
            Point2D node = new Point2D(2, 3);
            Point2D b = ToolUtil.ConstructAngleBisector(new Point2D(2, 8), node, new Point2D(6, 3), 10);
            // A point 10 units out on the 45-degree line has offsets of 10/√2 ≈ 7.0711 from the
            // node (2, 3).
            Assert.Equal(2 + 7.0711, b.X, 4);
            Assert.Equal(3 + 7.0711, b.Y, 4);
        }

        [Fact]
        public void LayersAreListedWithTheirTableNames()
        {
            // Members are listed in declaration order.
            Assert.Equal(new List<Layers> { Layers.Pipe, Layers.Node }, ToolUtil.GetLayerNames());
            Assert.Equal(new List<NetorkLayers> { NetorkLayers.WaterSupply, NetorkLayers.Drainage }, ToolUtil.NetowrkGetLayerNames());
            Assert.Equal("管线", ToolUtil.GetLayerTableName(Layers.Pipe));
            Assert.Equal("排水", ToolUtil.GetLayerTableName(NetorkLayers.Drainage));
            // A string is looked up by member name, giving that member's Description.
            Assert.Equal("节点", ToolUtil.GetLayerTableName("Node"));
        }

        [Fact]
        public void LayerTableNameFallsBackOrThrows()
        {
            // An enum member without a Description falls back to its name; a string that names no
            // layer throws.
            Assert.Equal("Monday", ToolUtil.GetLayerTableName(DayOfWeek.Monday));
            Assert.Throws<ArgumentException>(() => ToolUtil.GetLayerTableName("Valve"));
        }
    }
}
