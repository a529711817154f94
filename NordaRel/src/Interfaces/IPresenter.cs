/*
 * Contract between a view and the conversion logic: the view pushes every setting in one
 * SetModelParameters call, then calls Convert, and fills its choice lists through the three
 * getters.
 */
using CoordinateConverter.Config;
using System;
using System.Collections.Generic;

namespace NordaRel.Interfaces
{
    public interface IPresenter
    {
        IView View { get; set; }

        void SetModelParameters(String inputFile, String outputDirectory, String separator, ConversionElement convElement, WriteType writeType, Boolean areXYSwapped, Boolean rewriteText, Boolean isNumberFirst);
        Boolean Convert();

        List<SeparatorElement> GetAvailableSeparatorList();
        List<ConversionElement> GetAvailableConversionList();
        Dictionary<WriteType, String> GetAvailableWriteTypeList();
    }
}
