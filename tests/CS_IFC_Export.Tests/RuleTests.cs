/*
 * Checks the name rules of both file-name generators on a one-beam model, and checks the messages
 * with which the export refuses bad input. The Theory runs each mask twice, once through the
 * assembly generator and once through the part generator, with identifier 1. The other tests drive
 * the window and then check which component records were inserted, if any.
 */
using System;
using System.Windows.Forms;
using Tekla.Structures;
using Tekla.Structures.Model;
using Xunit;

namespace CS_IFC_Export.Tests
{
    /// <summary>The rules that the export's file names and its checks rest on.</summary>
    public class RuleTests
    {
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void GeneratorsCutStripRoundAndLookUpProperties(bool part)
        {
            // Model lines are type;key=value. A :i or :d suffix types the value, and <null> sits
            // inside a value.
            UI.Model(@"project;name=Hall;CLIENT=Acme;PHASE:i=2;RATIO:d=1.5
beam;id=1;ASSEMBLY_POS=B<null>1;PART.POS=B<null>1;WEIGHT:d=812.6;COUNT:i=7");
            Form1.Model = new Tekla.Structures.Model.Model();
            var identifier = new Identifier { ID = 1 };
            // For part, a Beam goes to FileNameGeneratorPart; otherwise an Assembly goes to
            // FileNameGenerator.
            Func<string, string> name = mask => part
                ? new FileNameGeneratorPart(new Beam { Identifier = identifier }, mask, 3).GetExportFileName()
                : new FileNameGenerator(new Assembly { Identifier = identifier }, mask, 3).GetExportFileName();

            Assert.Equal("abc", name("Free text,abcdef,3"));
            Assert.Equal("abcdef", name("Free text,abcdef,<none>"));
            // NullValuePart is stripped before the cut.
            Assert.Equal("B1", name(part ? "Assembly number,,2" : "Assembly position,,2"));
            // Report properties are rounded, so a WEIGHT of 812.6 gives 813, and COUNT gives 7.
            Assert.Equal("813_7", name("Report property,WEIGHT,<none>;Free text,_,<none>;Report property,COUNT,<none>"));
            // User properties are read from the project line. The missing NONE gives an empty
            // string, so the name ends in '_'.
            Assert.Equal("Acme_2_1.5_", name("User property,CLIENT,<none>;Free text,_,<none>;User property,PHASE,<none>;Free text,_,<none>;User property,RATIO,<none>;Free text,_,<none>;User property,NONE,<none>"));
        }

        [Fact]
        public void ExportStopsAtThePositionWithErrorBarcode()
        {
            string model = UI.Model(@"project;name=Hall
assembly;id=1;POS_NUMBER=B1
beam;id=11;PARTPOS=1001
assembly;id=2;POS_NUMBER=B1-ErrorBarcode
beam;id=21;PARTPOS=ErrorBarcode
assembly;id=3;POS_NUMBER=C1
beam;id=31;PARTPOS=2001");
            using (Form1 form = UI.Start())
            {
                // The same refusal is expected under both filter 1 and filter 3.
                foreach (int filter in new[] { 1, 3 })
                {
                    UI.Find<ComboBox>(form, "comboBox_sorttype").SelectedIndex = filter;
                    Assert.Equal(new[] { "No POS_NUMBER was found\nCheck the picture!" }, UI.Click(form, "button_export"));
                }
            }
            // Each run inserts the first position before it stops at B1-ErrorBarcode, giving
            // assembly 1 for filter 1 and beam 11 for filter 3.
            Assert.Equal(new[] { "1", "11" }, UI.Records(model).ConvertAll(r => r["selected"]));
        }

        [Fact]
        public void ExportWithoutAnAssemblyOrPartSaysWhatToSelect()
        {
            // Nothing is selected here.
            UI.Model("project;name=Hall\nassembly;id=1;POS_NUMBER=B1");
            using (Form1 form = UI.Start())
            {
                UI.Find<ComboBox>(form, "comboBox_sorttype").SelectedIndex = 0;
                Assert.Equal(new[] { "No part or assembly found!" }, UI.Click(form, "button_export"));
            }
            // Only a bolt is selected, so filter 0 and filter 2 each ask for a different main
            // object.
            string model = UI.Model("project;name=Hall\nassembly;id=1;POS_NUMBER=B1\nbolt;id=40;selected");
            using (Form1 form = UI.Start())
            {
                UI.Find<ComboBox>(form, "comboBox_sorttype").SelectedIndex = 0;
                Assert.Equal(new[] { "Select main part or main assembly!" }, UI.Click(form, "button_export"));
                UI.Find<ComboBox>(form, "comboBox_sorttype").SelectedIndex = 2;
                Assert.Equal(new[] { "Select main part!" }, UI.Click(form, "button_export"));
            }
            // No refusal inserts a component.
            Assert.Empty(UI.Records(model));
        }
    }
}
