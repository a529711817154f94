namespace CoordinateConverter
{
    /// <summary>
    /// Informacje o punkcie
    /// </summary>
    public class CoordinateInformation
    {
        /// <summary>
        /// Numer punktu
        /// </summary>
        public string Number { get; set; }
        /// <summary>
        /// Współrzedne początkowe
        /// </summary>
        public Point InPoint { get; set; }
        /// <summary>
        /// Współrzędne końcowe
        /// </summary>
        public Point OutPoint { get; set; }
        /// <summary>
        /// Pozostały tekst z linii
        /// </summary>
        public string[] OtherText { get; set; }

        public CoordinateInformation()
        {
        }

        /// <summary>
        /// Copy constructor: the points are new objects, but OtherText shares the same array as the
        /// source.
        /// </summary>
        public CoordinateInformation(CoordinateInformation info)
        {
            Number = info.Number;
            // Throws when the source has no InPoint; OutPoint may be null.
            InPoint = new Point(info.InPoint);
            OutPoint = info.OutPoint == null ? null : new Point(info.OutPoint);
            OtherText = info.OtherText;
        }
    }
}
