using System;
using System.Collections.Generic;
using System.Linq;
using Galnetra.Cartography;
namespace CoordinateConverter
{
    /// <summary>
    /// Klasa dokonuje transformacji współrzędnych przy użyciu zewnętrznej biblioteki.
    /// </summary>
    public class Converter
    {
        /// <summary>
        /// Układ współrzędnych wejściowych
        /// </summary>
        public CoordinateSystem InSystem { get; set; }
        /// <summary>
        /// Układ współrzędnych wyjściowych
        /// </summary>
        public CoordinateSystem OutSystem { get; set; }

        /// <summary>
        /// Wykonuje konwersję współrzędnych. W przypadku błędu podczas konwersji zwraca wyjątek. 
        /// </summary>
        /// <param name="points">Punkty do przekształcenia</param>
        public Point[] Convert(Point[] points)
        {
            if(points == null) throw new ArgumentNullException("points");

            if(InSystem == null) throw new Exceptions.InSystemException("System is not set");
            if(OutSystem == null) throw new Exceptions.OutSystemException("System is not set");
            
            // Zone fields left unset in the configuration default to Zn1 and Zw3
            // on both sides.
            Transformation trans = new Transformation();
            trans.CoordSystemIn = InSystem.System;
            trans.ZoneNumberIn = InSystem.ZoneNumber.HasValue ? InSystem.ZoneNumber.Value : Transformation.ZoneNumber.Zn1;
            trans.ZoneWidthIn = InSystem.ZoneWidth.HasValue ? InSystem.ZoneWidth.Value : Transformation.ZoneWidth.Zw3;

            trans.CoordSystemOut = OutSystem.System;
            trans.ZoneNumberOut = OutSystem.ZoneNumber.HasValue ? OutSystem.ZoneNumber.Value : Transformation.ZoneNumber.Zn1;
            trans.ZoneWidthOut = OutSystem.ZoneWidth.HasValue ? OutSystem.ZoneWidth.Value : Transformation.ZoneWidth.Zw3;

            // No correction is applied to any conversion.
            trans.Correction = Transformation.Correction65.None;

            List<Point> convertedPoints = new List<Point>();
            int i = 0;
            double x, y;

            try
            {
                for (i = 0; i < points.Length; i++)
                {
                    // Reset before each call so no value from the previous point carries over.
                    x = -1;
                    y = -1;

                    trans.Transform(ref x, ref y, points[i].X, points[i].Y);

                    convertedPoints.Add(new Point(x, y));
                }
            }
            catch(TransformationException ex)
            {
                // i is the index of the point that failed, letting the caller find it in the input
                // array.
                throw new Exceptions.PointTransformException(ex.Message, i);
            }

            return convertedPoints.ToArray();
        }
    }
}
