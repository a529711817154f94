using Galnetra.Cartography;

namespace CoordinateConverter
{
    /// <summary>
    /// Informacja o układzie współrzędnych
    /// </summary>
    public class CoordinateSystem
    {
        /// <summary>
        /// Numer strefy
        /// </summary>
        public Transformation.ZoneNumber? ZoneNumber { get; set; }
        /// <summary>
        /// Szerokość strefy
        /// </summary>
        public Transformation.ZoneWidth? ZoneWidth { get; set; }
        /// <summary>
        /// Układ
        /// </summary>
        public Transformation.CoordSystem System { get; set; }
    }
}
