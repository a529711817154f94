/*
 * Holds the parameters for one conversion run together with the options read from a custom
 * configuration section. The constructor loads the named section through ConfigurationManager and
 * throws ConfigurationErrorsException when it is missing, so a newly built instance has
 * ConfigSettings set before any list method runs. The separator and conversion lists are copied
 * out of the configured collections into plain lists that views can bind to. The write-type
 * choices are built in code.
 */
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using NordaRel.Interfaces;
using CoordinateConverter.Config;

namespace NordaRel
{
    public class ConverterSettings : IModel
    {
        public CoordinateConverterSettingsSection ConfigSettings { get; set; }

        public ConverterSettings(string sectionName)
        {
            //Odczytaj z pliku konfiguracyjnego opcje konwersji
            ConfigSettings = (CoordinateConverterSettingsSection)ConfigurationManager.GetSection(sectionName);
            if (ConfigSettings == null)
            {
                //Jeśli nie odnaleziono - zglasza wyjątek
                throw new System.Configuration.ConfigurationErrorsException("W pliku konfiguracyjnym nie odnaleziono sekcji \"conversionSettings\".\nAplikacja zostanie zamknięta.");
            }
            //inicjalizacja wartościami domyślnymi
            AreXYSwapped = false;
            // These defaults match the form's initial check boxes: X and Y not swapped, and a
            // point number present.
            IsNumberFirst = true;
            RewriteText = true;
        }

        public string InputFile
        {
            get;
            set;
        }

        public string OutputDirectory
        {
            get;
            set;
        }

        public string Separator
        {
            get;
            set;
        }

        public ConversionElement Conversion
        {
            get;
            set;
        }

        public WriteType WriteType
        {
            get;
            set;
        }

        public bool AreXYSwapped
        {
            get;
            set;
        }

        public bool RewriteText
        {
            get;
            set;
        }

        public bool IsNumberFirst
        {
            get;
            set;
        }

        public List<SeparatorElement> GetAvailableSeparatorList()
        {
            List<SeparatorElement> result = new List<SeparatorElement>();
            // Copying into a List gives combo boxes an IList data source, which a configuration
            // element collection, being only an ICollection, does not provide; Form1 later casts
            // DataSource back to this List type.
            foreach (SeparatorElement el in this.ConfigSettings.AvailableSeparators)
            {
                result.Add(el);
            }
            return result;
        }

        public List<ConversionElement> GetAvailableConversionList()
        {
            List<ConversionElement> result = new List<ConversionElement>();
            foreach (ConversionElement el in this.ConfigSettings.AvailableConversions)
            {
                result.Add(el);
            }
            return result;
        }

        public Dictionary<WriteType, string> GetAvailableWriteTypeList()
        {
            Dictionary<WriteType, string> result = new Dictionary<WriteType, string>();
            // The enum keys become the selected values in Form1 and the Polish texts the shown
            // labels, so a new WriteType member is only selectable once it is added here.
            result.Add(WriteType.OnlyOutput, "Tylko współrzędne wyjściowe");
            result.Add(WriteType.All, "Wszystko");
            return result;
        }
    }
}
