using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using TelleFen.Common.ChainedRules.Implementations;
using TelleFen.Revit.Extentions.Calculate.Heating;
using TelleFen.Revit.Extentions.Common.Controls;
using TelleFen.Revit.Extentions.Forms;
using Xunit;

namespace TelleFen.Tests
{
    [Collection("Localization")]
    public class RevitExtentionsTests
    {
        [Fact]
        public void RadiatorSymbolInfoNamesTheSymbolPowerAndLength()
        {
            var symbol = new FamilySymbol(new Document(), "Radiator 600");
            Assert.Equal($"symbolId={symbol.Id};Power={1500.5};Length={0.6}", new RadiatorSymbolInfo(symbol, 1500.5, 0.6).ToString());
        }

        [Fact]
        public void SorterOrdersFieldsByDefaultIndex()
        {
            var fields = new List<ListViewFieldsOrderListClass>
            {
                new ListViewFieldsOrderListClass(new ListViewItem("Mark"), 0, 2, true),
                new ListViewFieldsOrderListClass(new ListViewItem("Type"), 1, 0, false),
                new ListViewFieldsOrderListClass(new ListViewItem("Level"), 2, 1, true)
            };
            fields.Sort(new ListViewItemSorterForDefaultIndexes());
            Assert.Equal(new[] { "Type", "Level", "Mark" }, fields.Select(f => f.clone.Text));
        }

        [Fact]
        public void GroupNamesAreTranslatedOnlyOutsideEnglish()
        {
            try
            {
                Assert.Equal("Other", ListViewFieldsTranslation.TranslateGroupField("Other"));
                Ac.Mui.Localization.Language = "ru";
                Assert.Equal("Identity Data.", ListViewFieldsTranslation.TranslateGroupField("Identity Data"));
                Assert.Equal("Graphics.", ListViewFieldsTranslation.TranslateGroupField("Graphics"));
                Assert.Equal("Dimensions", ListViewFieldsTranslation.TranslateGroupField("Dimensions"));
            }
            finally
            {
                Ac.Mui.Localization.Language = "en";
            }
        }

        [Fact]
        public void WarningSwallowerRollsBackStuckAndCannotMakeTypeFailures()
        {
            var other = new FailureDefinitionId(Guid.NewGuid());
            var cannotMakeType = BuiltInFailures.FamilyFailures.CannotMakeTypeCB;
            var swallower = new CantReplaceWarningSwallower();
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                Assert.Equal(FailureProcessingResult.Continue, swallower.PreprocessFailures(new FailuresAccessor(new[] { new FailureMessageAccessor(other) })));
                Assert.Equal(FailureProcessingResult.ProceedWithRollBack, swallower.PreprocessFailures(new FailuresAccessor(new[] { new FailureMessageAccessor(other), new FailureMessageAccessor(cannotMakeType) })));
                Assert.Equal("", output.ToString());
                var stuck = new FailureMessageAccessor(other, FailureResolutionType.Default, FailureResolutionType.SetValue, FailureResolutionType.DeleteElements);
                Assert.Equal(FailureProcessingResult.ProceedWithRollBack, swallower.PreprocessFailures(new FailuresAccessor(new[] { stuck })));
                Assert.Contains("Cannot resolve failures", output.ToString());
            }
            finally
            {
                Console.SetOut(console);
            }
        }

        [Fact]
        public void ChainProvidesByTheFirstLinkWhosePredicateHolds()
        {
            var chain = new ChainValueProvider<int, string>
            {
                Predicate = x => x < 0,
                ValueProvider = new Constant("negative"),
                NextValueProvider = new ChainValueProvider<int, string> { Predicate = x => x == 0, ValueProvider = new Constant("zero") }
            };
            Assert.Equal(new[] { "negative", "zero", null }, new[] { -4, 0, 7 }.Select(chain.Provide));
        }

        private class Constant(string value) : TelleFen.Common.ValueProviders.Interfaces.IValueProvider<int, string>
        {
            public string Provide(int item) => value;
        }
    }
}
