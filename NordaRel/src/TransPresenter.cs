/*
 * Runs one file conversion from the settings held in the model. It checks the paths and separator,
 * reads points from the input file, converts them between the chosen coordinate systems, then
 * writes the result and a log file into the output directory and reports the count to the view.
 * SetModelParameters must fill the model before Convert runs, and View must be set because Convert
 * ends by calling it. The choice-list methods only forward to the model.
 */
using CoordinateConverter;
using CoordinateConverter.Config;
using CoordinateConverter.Exceptions;
using NordaRel.Interfaces;
using NordaRel.Message;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace NordaRel
{
    public class TransPresenter : IPresenter
    {
        public IView View { get; set; }
        public IModel Model { get; set; }

        /// <summary>
        /// Leaves View null, so it must be assigned before Convert reaches its final report.
        /// </summary>
        public TransPresenter(IModel model)
        {
            this.Model = model;
        }

        public TransPresenter(IModel model,IView view) : this(model)
        {
            this.View= view;
        }

        /// <summary>
        /// Returns true after a full run; bad settings and conversion failures surface as
        /// exceptions.
        /// </summary>
        public bool Convert()
        {
            if (!CheckParameters())
				return false;
			
			// Copies the system, zone number and zone width of both ends of the chosen conversion
			// into the converter's input and output systems.
			Converter converter = new Converter() { InSystem = new CoordinateSystem() { System = Model.Conversion.InSystem.CoordSystem, ZoneNumber = Model.Conversion.InSystem.ZoneNumber, ZoneWidth = Model.Conversion.InSystem.ZoneWidth }, OutSystem = new CoordinateSystem() { System = Model.Conversion.OutSystem.CoordSystem, ZoneNumber = Model.Conversion.OutSystem.ZoneNumber, ZoneWidth = Model.Conversion.OutSystem.ZoneWidth } };
			
			CoordinatesStreamReader coordinatesStreamReader = new CoordinatesStreamReader(Model.Separator, this.Model.AreXYSwapped, this.Model.RewriteText,this.Model.IsNumberFirst);


            // The stream is closed as soon as reading ends, and the parsed records stay in the
            // reader's CoordinatesArray.
            using (FileStream fs = new FileStream(Model.InputFile, FileMode.Open, FileAccess.Read))
                coordinatesStreamReader.Read(fs);

            // Collects input points in file order, so output index i maps back to record i.
            var inPoints = new List<CoordinateConverter.Point>();
            foreach (var coordinateInfo in coordinatesStreamReader.CoordinatesArray)
                inPoints.Add(coordinateInfo.InPoint);

            // Base path without extension: input C:\data\pts.txt with output system X gives
            // OutputDirectory\pts_out_X, which later gets .log for the log and the input's own
            // extension .txt for the result.
            var pathOutputFile = Path.Combine(Model.OutputDirectory, string.Concat(Path.GetFileNameWithoutExtension(Model.InputFile), "_out_", Model.Conversion.OutSystem.CoordSystem));
            // The log starts only here, so failures while reading the input are not logged.
            InfoLogger.Initialize(pathOutputFile + ".log");
            InfoLogger.Write(string.Format("Rozpoczęto konwersję z układu {0} do układu {1}.", Model.Conversion.InSystem.CoordSystem, Model.Conversion.OutSystem.CoordSystem));

            Point[] outPoints = null;
            try
            {
                outPoints = converter.Convert(inPoints.ToArray());
            }
            catch (PointTransformException ex)
            {
                // Records the failing point's index from the exception before rethrowing, so the
                // log names the offending line.
                InfoLogger.Write(string.Format("{0}\nBłąd w linii {1}", ex.Message, ex.Index));
                throw ex;
            }

            for (int i = 0; i < outPoints.Length; i++)
            {
                // Pairs each converted point with its source record by position.
                coordinatesStreamReader.CoordinatesArray[i].OutPoint = outPoints[i];
            }

            using (TextWriter tw = new StreamWriter(pathOutputFile + Path.GetExtension(Model.InputFile)))
            {
                if (Model.WriteType == WriteType.All)
                {
                    // The separator value wc is written as a tab, and coordinates are formatted to
                    // three decimals.
                    CoordinateConverter.CoordinatesTextWriter.WriteAll(tw, Model.Separator == "wc" ? "\t" : Model.Separator, coordinatesStreamReader.CoordinatesArray, "0.000",this.Model.RewriteText);
                }
                else if (Model.WriteType == WriteType.OnlyOutput)
                {
                    CoordinateConverter.CoordinatesTextWriter.WriteOnlyOut(tw, Model.Separator == "wc" ? "\t" : Model.Separator, coordinatesStreamReader.CoordinatesArray, "0.000",this.Model.RewriteText);
                }
            }

            // With zero points, the message adds a hint to check that the chosen format and
            // separator match the input file.
            var msg = string.Format("Przekonwertowano {0} punktów.{1}", outPoints.Length, outPoints.Length == 0 ? "\nSprawdź czy wybrany format i separator jest zgodny z tym, który jest użyty w pliku wejściowym." : "");
            InfoLogger.Write(msg);
            View.ShowResult(msg);

            return true;
        }

        public void SetModelParameters(string inputFile, string outputDirectory, string separator, ConversionElement convElement, WriteType writeType,bool areXYSwapped,bool rewriteText,bool isNumberFirst)
        {
            Model.InputFile = inputFile;
            Model.OutputDirectory = outputDirectory;
            Model.Separator = separator;
            Model.Conversion = convElement;
            Model.WriteType = writeType;
            Model.AreXYSwapped = areXYSwapped;
            Model.RewriteText = rewriteText;
            Model.IsNumberFirst = isNumberFirst;
        }

        public List<SeparatorElement> GetAvailableSeparatorList()
        {
            return this.Model.GetAvailableSeparatorList();
        }

        public List<ConversionElement> GetAvailableConversionList()
        {
            return this.Model.GetAvailableConversionList();
        }

        public Dictionary<WriteType, String> GetAvailableWriteTypeList()
        {
            return this.Model.GetAvailableWriteTypeList();
        }

        #region Private
        /// <summary>
        /// Throws ArgumentNullException when the input file, output directory or separator is null
        /// or empty; it does not check that the file exists.
        /// </summary>
        private bool CheckParameters()
        {
            if (String.IsNullOrEmpty(Model.InputFile))
                throw new ArgumentNullException("InputFile");
            if (String.IsNullOrEmpty(Model.OutputDirectory))
                throw new ArgumentNullException("OutputDirectory");
            if (String.IsNullOrEmpty(Model.Separator))
                throw new ArgumentNullException("Separator");

            return true;
        }
        #endregion
    }
}
