/*
 * Reads the CoordinateConverter section of the application configuration into three keyed
 * collections: the conversions, output formats and field separators the program offers. Each
 * collection is a BasicMap whose child elements are identified by their required key attribute,
 * and a typed integer indexer gives positional access. A conversion has a title and nested in and
 * out elements, each holding a coordinate system with an optional zone number and width. Separator
 * entries can hold a further collection of separator elements read from their own separator child.
 */
using System.Configuration;
using Galnetra.Cartography;

namespace CoordinateConverter.Config
{
    /// <summary>
    /// Klasa odczytuje dane z sekcji CoordinateConverter w pliku konfiguracyjnym
    /// </summary>
    public class CoordinateConverterSettingsSection : ConfigurationSection
    {
        #region Public properties
        /// <summary>
        /// The configuration system builds this value from the property's declared type, and the
        /// cast depends on that.
        /// </summary>
        [ConfigurationProperty("availableConversions")]
        public ConversionCollection AvailableConversions
        {
            get { return (ConversionCollection)this["availableConversions"]; }
        }

        [ConfigurationProperty("availableFormats")]
        public FormatCollection AvailableFormats
        {
            get { return (FormatCollection)this["availableFormats"]; }
        }

        [ConfigurationProperty("availableSeparators")]
        public SeparatorCollection AvailableSeparators
        {
            get { return (SeparatorCollection)this["availableSeparators"]; }
        }
        #endregion
    }

    #region Collections

    /// <summary>
    /// AddItemName makes each entry a conversion element. As a BasicMap, the collection has no add,
    /// remove or clear directives, only the listed entries.
    /// </summary>
    [ConfigurationCollection(typeof(ConversionElement), CollectionType = ConfigurationElementCollectionType.BasicMap, AddItemName = "conversion")]
    public class ConversionCollection : ConfigurationElementCollection
    {
        #region Public properties

        public ConversionElement this[int index]
        {
            get { return (ConversionElement)BaseGet(index); }
            // Replaces the entry at this index. Any element already there is removed first and the
            // new one is inserted at the same position, so an occupied slot is overwritten rather
            // than shifted.
            set
            {
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                this.BaseAdd(index, value);
            }
        }

        #endregion

        #region Overriden methods

        /// <summary>
        /// Called by the configuration system for each conversion element it parses, which then
        /// fills the new instance from the element's attributes.
        /// </summary>
        protected override ConfigurationElement CreateNewElement()
        {
            return new ConversionElement();
        }

        /// <summary>
        /// The required key attribute is the identity of a conversion within the map.
        /// </summary>
        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((ConversionElement)element).Key;
        }

        #endregion

    }

    /// <summary>
    /// Base for key and value lists. It sets no item name of its own, so subclasses such as
    /// FormatCollection supply one through their own attribute.
    /// </summary>
    [ConfigurationCollection(typeof(KeyValueElement), CollectionType = ConfigurationElementCollectionType.BasicMap)]
    public class KeyValueCollection : ConfigurationElementCollection
    {
        #region Public properties

        public KeyValueElement this[int index]
        {
            get { return (KeyValueElement)BaseGet(index); }
            set
            {
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                this.BaseAdd(index, value);
            }
        }

        #endregion

        #region Overriden methods

        protected override ConfigurationElement CreateNewElement()
        {
            return new KeyValueElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((KeyValueElement)element).Key;
        }

        #endregion
    }

    /// <summary>
    /// Inherits element creation and keying from KeyValueCollection; only the child element name,
    /// format, differs.
    /// </summary>
    [ConfigurationCollection(typeof(KeyValueElement), CollectionType = ConfigurationElementCollectionType.BasicMap, AddItemName = "format")]
    public class FormatCollection : KeyValueCollection
    {
    }

    /// <summary>
    /// Uses the same replace-by-index and key-based identity as ConversionCollection, applied to
    /// separator elements.
    /// </summary>
    [ConfigurationCollection(typeof(SeparatorElement), CollectionType = ConfigurationElementCollectionType.BasicMap, AddItemName = "separator")]
    public class SeparatorCollection : ConfigurationElementCollection
    {
        #region Public properties

        public SeparatorElement this[int index]
        {
            get { return (SeparatorElement)BaseGet(index); }
            set
            {
                if (BaseGet(index) != null)
                {
                    BaseRemoveAt(index);
                }
                this.BaseAdd(index, value);
            }
        }

        #endregion

        #region Overriden methods

        protected override ConfigurationElement CreateNewElement()
        {
            return new SeparatorElement();
        }

        protected override object GetElementKey(ConfigurationElement element)
        {
            return ((SeparatorElement)element).Key;
        }

        #endregion
    }

    #endregion

    #region Elements

    /// <summary>
    /// One selectable conversion: a required key and display title, plus optional nested in and out
    /// system elements.
    /// </summary>
    public class ConversionElement : ConfigurationElement
    {
        #region Public properties

        /// <summary>
        /// IsRequired makes the configuration system reject a conversion element that lacks this
        /// attribute.
        /// </summary>
        [ConfigurationProperty("key", IsRequired = true, IsKey = true)]
        public string Key
        {
            get { return (string)this["key"]; }
        }

        [ConfigurationProperty("title", IsRequired = true)]
        public string Title
        {
            get { return (string)this["title"]; }
        }

        [ConfigurationProperty("in")]
        public SystemElement InSystem
        {
            get { return this["in"] == null ? null : (SystemElement)this["in"]; }
        }

        [ConfigurationProperty("out")]
        public SystemElement OutSystem
        {
            get { return this["out"] == null ? null : (SystemElement)this["out"]; }
        }
        #endregion
    }

    /// <summary>
    /// A pair of required key and value attributes, used for FormatCollection entries.
    /// </summary>
    public class KeyValueElement : ConfigurationElement
    {
        #region Public properties
        [ConfigurationProperty("key", IsRequired = true, IsKey = true)]
        public string Key
        {
            get { return (string)this["key"]; }
        }

        [ConfigurationProperty("value", IsRequired = true)]
        public string Value
        {
            get { return (string)this["value"]; }
        }
        #endregion
    }

    /// <summary>
    /// Describes one side of a conversion. The configuration system converts the coordSystem
    /// attribute text to the Transformation.CoordSystem enum.
    /// </summary>
    public class SystemElement : ConfigurationElement
    {
        #region Public properties

        [ConfigurationProperty("coordSystem", IsRequired = true)]
        public Transformation.CoordSystem CoordSystem
        {
            get { return (Transformation.CoordSystem)this["coordSystem"]; }
        }

        /// <summary>
        /// Optional; Converter.Convert substitutes Zn1 when no zone number is given.
        /// </summary>
        [ConfigurationProperty("zoneNumber", IsRequired = false)]
        public Transformation.ZoneNumber? ZoneNumber
        {
            get { return this["zoneNumber"] == null ? null : (Transformation.ZoneNumber?)this["zoneNumber"]; }
        }

        /// <summary>
        /// Optional; Converter.Convert substitutes Zw3 when no zone width is given.
        /// </summary>
        [ConfigurationProperty("zoneWidth", IsRequired = false)]
        public Transformation.ZoneWidth? ZoneWidth
        {
            get { return this["zoneWidth"] == null ? null : (Transformation.ZoneWidth?)this["zoneWidth"]; }
        }

        #endregion
    }

    /// <summary>
    /// A separator option with a required key and value, plus a nested collection of further
    /// separator elements read from its separator child.
    /// </summary>
    public class SeparatorElement : ConfigurationElement
    {
        #region Public properties

        [ConfigurationProperty("key", IsRequired = true, IsKey = true)]
        public string Key
        {
            get { return (string)this["key"]; }
        }

        [ConfigurationProperty("value", IsRequired = true)]
        public string Value
        {
            get { return (string)this["value"]; }
        }

        [ConfigurationProperty("separator")]
        public SeparatorCollection AvailableSeparators
        {
            get { return (SeparatorCollection)this["separator"]; }
        } 
        #endregion
    }

    #endregion

}
