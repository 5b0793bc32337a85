namespace LANNOLOR.Amelia.SharedComponents
{
    /// <summary>
    /// A point in the plane
    /// </summary>
    public class Point2D
    {
        /// <summary>
        /// Create the point (0, 0)
        /// </summary>
        public Point2D()
        {
        }

        /// <summary>
        /// Create a point
        /// </summary>
        /// <param name="x"> X coordinate</param>
        /// <param name="y"> Y coordinate</param>
        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// X coordinate
        /// </summary>
        public double X
        {
            get;
            set;
        }

        /// <summary>
        /// Y coordinate
        /// </summary>
        public double Y
        {
            get;
            set;
        }
    }
}
