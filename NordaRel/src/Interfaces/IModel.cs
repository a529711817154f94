/*
 * Declares the settings one conversion run needs (input file, output folder, separator, conversion
 * pair, output layout and three parsing flags) and the lists of choices a view can offer for them.
 */
using CoordinateConverter.Config;
using System;
using System.Collections.Generic;

namespace NordaRel.Interfaces
{
    public interface IModel
    {
        String InputFile { get; set; }
        String OutputDirectory { get; set; }
        String Separator { get; set; }
        ConversionElement Conversion { get; set; }
        WriteType WriteType { get; set; }
        Boolean AreXYSwapped { get; set; }
        Boolean RewriteText { get; set; }
        Boolean IsNumberFirst { get; set; }

        List<SeparatorElement> GetAvailableSeparatorList();
        List<ConversionElement> GetAvailableConversionList();
        Dictionary<WriteType, String> GetAvailableWriteTypeList();
    }
}
