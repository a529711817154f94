/*
 * Wraps one or more images, each tied to the envelope it covers, as a geometry. Raster keeps a
 * list of RasterItem pairs; point tests check only the items' envelopes, never pixel content, and
 * Dispose passes down to release each item's image. Transform hands back the same instance
 * unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;


namespace Galnetra.Spatial.Geom
{
    public class RasterItem : IDisposable
    {
        public Image m_Image;
        public Envelope m_Envelope;

        public RasterItem(Image img, Envelope env)
        {
            this.m_Image = img;
            this.m_Envelope = env;
        }

        public Image Image
        {
            get
            {
                return m_Image;
            }
        }
        public Envelope Envelope
        {
            get
            {
                return m_Envelope;
            }
        }

        #region IDisposable 成员

        /// <summary>
        /// Releases only the image; the envelope is left untouched.
        /// </summary>
        public void Dispose()
        {
            this.m_Image.Dispose();
        }

        #endregion
    }
    /// <summary>
    /// 栅格几何对象，为将来的影像集成而预先作的设计
    /// </summary>
    public class Raster : Geometry, IDisposable
    {
        private List<RasterItem> m_RasterItems;

        #region Constructors

        /// <summary>
        /// 构造函数
        /// </summary>
        public Raster()
        {
            m_RasterItems = new List<RasterItem>();
        }

        /// <summary>
        /// Adds the image as the first item and grows the geometry's envelope by its range; items
        /// added later through Items do not update that envelope.
        /// </summary>
        public Raster(Image image, Envelope range)
            : this()
        {
            m_RasterItems.Add(new RasterItem(image, range));
            if (m_RasterItems.Count == 0)
                m_env.Empty();
            m_env = m_env.Expand(range);
        }

        #endregion

        #region Properties

        public List<RasterItem> Items
        {
            get { return m_RasterItems; }
        }
        public override int NumPoints
        {
            get { return 0; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Tests bounding boxes only, so a point inside any item's envelope counts whatever the
        /// image shows there; with no items the result is false.
        /// </summary>
        public override bool Contains(Point p)
        {
            foreach (RasterItem item in this.m_RasterItems)
            {
                Envelope env = item.Envelope;
                if (env.Contains(p))
                    return true;
            }
            return false;
        }

        public override bool Contains(Coordinate c)
        {
            return this.Contains(new Point(c));
        }

        /// <summary>
        /// Disposes every item's image but leaves the items in the list, so Items still returns
        /// them afterwards.
        /// </summary>
        public void Dispose()
        {
            for (int i = 0; i < this.m_RasterItems.Count; i++)
                this.m_RasterItems[i].Dispose();
        }

        public override string ToString()
        {
            return "Raster";
        }

        /// <summary>
        /// No coordinates are changed; the caller gets this same object, not a copy.
        /// </summary>
        public override Geometry Transform(ITransformation trans)
        {
            return this;
        }

        /// <summary>
        /// Returns the bare word, not an XML element.
        /// </summary>
        public override string ToXml()
        {
            return "Raster";
        }
        #endregion
    }
}
