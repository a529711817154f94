namespace CoordinateConverter
{
    /// <summary>
    /// Punkt
    /// </summary>
    public class Point
    {
        /// <summary>
        /// Współrzędna x
        /// </summary>
        public double X { get; set; }
        /// <summary>
        /// Współrzędna y
        /// </summary>
        public double Y { get; set; }

        public Point()
        {
        }

        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// Copy constructor; the argument must not be null.
        /// </summary>
        public Point(Point pt)
        {
            X = pt.X;
            Y = pt.Y;
        }
    }
}
