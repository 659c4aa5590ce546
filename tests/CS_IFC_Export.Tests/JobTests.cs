using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace CS_IFC_Export.Tests
{
    /// <summary>One short test a job of the window, run from its start.</summary>
    public class JobTests
    {
        [Fact]
        public void StartListsTheSchemasPreselectsTheStandardOneAndShowsTheVersion()
        {
            string model = UI.Model(UI.Hall);
            File.WriteAllText(Path.Combine(model, "Other.SpreadSheet.xslx"), "");
            File.WriteAllText(Path.Combine(model, "attributes", "Other.SpreadSheet.xslx"), "");
            File.WriteAllText(Path.Combine(model, "attributes", "notes.txt"), "");
            using (Form1 form = UI.Start())
            {
                ComboBox schema = UI.Find<ComboBox>(form, "comboBox_excelsheet");
                Assert.Equal(new[] { "Other.SpreadSheet.xslx", "SpreadSheet.SpreadSheet.xslx" }, schema.Items.Cast<string>().OrderBy(s => s));
                Assert.Equal("SpreadSheet.SpreadSheet.xslx", schema.SelectedItem);
                Assert.Equal("1.0.0.0", UI.Find<Label>(form, "_about_").Text);
            }
        }

        [Fact]
        public void ExportSelectedAssembliesInsertsOneComponentPerPositionNamedByTheMask()
        {
            string model = UI.Model(UI.Hall);
            using (Form1 form = UI.Start())
            {
                UI.SetMask(form, "Project name,,-;Free text,_,-;Assembly position,,-;Free text,_,-;Object number,,-;Free text,_,-;User property,CLIENT,3");
                UI.Find<ComboBox>(form, "comboBox_sorttype").SelectedIndex = 0;

                Assert.Equal(new[] { "All *.SIF files were exported!" }, UI.Click(form, "button_export"));
                Assert.Equal("2/2", UI.Find<Label>(form, "label_progress").Text);
            }
            // Beam 11 counts as assembly 1 and plate 31 as the top assembly 3; the bolt is skipped.
            var records = UI.Records(model);
            Assert.Equal(new[] { "1", "3" }, records.Select(r => r["selected"]));
            Assert.Equal(new[] { "Hall_B1_2_Acm", "Hall_C1_1_Acm" }.Select(n => Path.Combine(model, "SKAP", n)), records.Select(r => r["SKAP_Att_Txt01"]));
            Assert.All(records, r => Assert.Equal(new[] { "CPbimSKAP", "-100000", "SpreadSheet", "0" }, new[] { r["name"], r["number"], r["SKAP_Att_Txt02"], r["prodnr"] }));
            Assert.True(Directory.Exists(Path.Combine(model, "SKAP")));
        }

        [Fact]
        public void ExportAllPartsGroupsBeamsAndPlatesByPositionInATypedFolder()
        {
            string model = UI.Model(UI.Hall);
            using (Form1 form = UI.Start())
            {
                UI.SetMask(form, "Assembly number,,-;Free text,x,-;Object number,,-;Project number,,-");
                UI.Find<ComboBox>(form, "comboBox_sorttype").SelectedIndex = 3;
                UI.Find<TextBox>(form, "textBox_directoy").Text = @"\Out";

                Assert.Equal(new[] { "All *.SIF files were exported!" }, UI.Click(form, "button_export"));
            }
            var records = UI.Records(model);
            Assert.Equal(new[] { "11", "31" }, records.Select(r => r["selected"]));
            Assert.Equal(new[] { "1001x2P-7", "2001x1P-7" }.Select(n => Path.Combine(model, "Out", n)), records.Select(r => r["SKAP_Att_Txt01"]));
        }
    }
}
