/*
 * Drives Form1 end to end through the UI helper. Each test writes a model folder with UI.Model,
 * starts the window, then sets the mask, filter and folder controls and clicks buttons. UI.Click
 * hands back the message-box texts, and the tests compare them with the expected strings. The
 * export results are read from the component records in the model folder after the using block has
 * disposed the window. The Hall model gives two selected assemblies sharing B1, an unselected
 * assembly C1 reached through a selected plate, and a selected bolt.
 */
using System;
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
            // UI.Model comes before UI.Start because it sets the TEKLA_MODEL value that the
            // started window is opened on.
            string model = UI.Model(UI.Hall);
            // The same schema name is placed both beside the model and in attributes, next to a
            // .txt file, so the list is expected to hold each schema name once and no .txt entry.
            File.WriteAllText(Path.Combine(model, "Other.SpreadSheet.xslx"), "");
            File.WriteAllText(Path.Combine(model, "attributes", "Other.SpreadSheet.xslx"), "");
            File.WriteAllText(Path.Combine(model, "attributes", "notes.txt"), "");
            using (Form1 form = UI.Start())
            {
                ComboBox schema = UI.Find<ComboBox>(form, "comboBox_excelsheet");
                // The items are sorted before the comparison, so the test does not depend on the
                // order in which the window fills the list.
                Assert.Equal(new[] { "Other.SpreadSheet.xslx", "SpreadSheet.SpreadSheet.xslx" }, schema.Items.Cast<string>().OrderBy(s => s));
                // SpreadSheet.SpreadSheet.xslx is the schema file UI.Model writes into every
                // attributes folder.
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
                UI.SetMask(form, "Project name,,<none>;Free text,_,<none>;Assembly position,,<none>;Free text,_,<none>;Assembly number,,<none>;Free text,_,<none>;Object number,,<none>;Free text,_,<none>;User property,CLIENT,3");
                // Index 0 is the filter shown as "a. Selected assemblies".
                UI.Find<ComboBox>(form, "comboBox_sorttype").SelectedIndex = 0;

                Assert.Equal(new[] { "All *.SIF files were exported!" }, UI.Click(form, "button_export"));
                // Two positions are exported, B1 and C1.
                Assert.Equal("2/2", UI.Find<Label>(form, "label_progress").Text);
            }
            // Assembly 1 and its beam 11 count once, plate 31 as the top assembly 3; the bolt is skipped.
            var records = UI.Records(model);
            // The selected field holds the top assembly, so plate 31 is recorded as assembly 3 and
            // not as 31.
            Assert.Equal(new[] { "1", "3" }, records.Select(r => r["selected"]));
            // With the folder left at its default, names land in the SKAP folder of the model, as
            // a full path.
            Assert.Equal(new[] { "Hall_B1_1_2_Acm", "Hall_C1_1_1_Acm" }.Select(n => Path.Combine(model, "SKAP", n)), records.Select(r => r["SKAP_Att_Txt01"]));
            // SKAP_Att_Txt02 comes from the SpreadSheet=… line that UI.Model writes into the
            // schema file.
            Assert.All(records, r => Assert.Equal(new[] { "CPbimSKAP", "-100000", "SpreadSheet", "0" }, new[] { r["name"], r["number"], r["SKAP_Att_Txt02"], r["prodnr"] }));
            Assert.True(Directory.Exists(Path.Combine(model, "SKAP")));
        }

        [Fact]
        public void ExportAllPartsGroupsBeamsAndPlatesByPositionInATypedFolder()
        {
            string model = UI.Model(UI.Hall);
            using (Form1 form = UI.Start())
            {
                // For a part, Assembly number takes its PART.POS. Beam 11 gives 1001, x, then 2
                // for the two 1001 beams, then P-7 from the project, which makes 1001x2P-7.
                UI.SetMask(form, "Assembly number,,<none>;Free text,x,<none>;Object number,,<none>;Project number,,<none>");
                UI.Find<ComboBox>(form, "comboBox_sorttype").SelectedIndex = 3;
                // The folder is taken relative to the model, so \Out becomes the Out folder inside
                // the model.
                UI.Find<TextBox>(form, "textBox_directoy").Text = @"\Out";

                Assert.Equal(new[] { "All *.SIF files were exported!" }, UI.Click(form, "button_export"));
            }
            var records = UI.Records(model);
            // Beam 21 shares position 1001 with beam 11, so it adds no record of its own.
            Assert.Equal(new[] { "11", "31" }, records.Select(r => r["selected"]));
            Assert.Equal(new[] { "1001x2P-7", "2001x1P-7" }.Select(n => Path.Combine(model, "Out", n)), records.Select(r => r["SKAP_Att_Txt01"]));
        }

        [Fact]
        public void MaskDialogOkSetsTheMaskAndReopensOnItWhileCancelChangesNothing()
        {
            UI.Model(UI.Hall);
            using (Form1 form = UI.Start())
            {
                // The mask is set through OK first, so the reopened dialog can be checked for
                // showing it.
                UI.SetMask(form, "Free text,A,<none>;Object number,,2");
                string shown = null;
                UI.Click(form, "button_setOutputFileName", dialog =>
                {
                    shown = ((FileNameForm)dialog).FileNameMaskPartsString;
                    ((FileNameForm)dialog).FileNameMaskPartsString = "Fixed text,,<none>";
                    dialog.CancelButton.PerformClick();
                });

                Assert.Equal("Free text,A,<none>;Object number,,2", shown);
                // The label renders each part in brackets, Free text as "name: value" and a length
                // in parentheses.
                Assert.Equal("[Free text: A][Object number (2)]", UI.Find<Label>(form, "label_filename").Text);
                Assert.Equal("Free text,A,<none>;Object number,,2", UI.Find<TextBox>(form, "textBox_filenamemask").Text);
            }
        }

        [Fact]
        public void LoadBringsBackTheSavedSettingsAndTheMaskOfTheNextExport()
        {
            string model = UI.Model(UI.Hall);
            using (Form1 form = UI.Start())
            {
                UI.SetMask(form, "Assembly position,,<none>");
                UI.Find<ComboBox>(form, "comboBox_sorttype").SelectedIndex = 0;
                // Saving under "mine" is followed by changes to the mask, filter and folder, so
                // the load that follows has something to undo.
                UI.Find<TextBox>(form, "saveAsName").Text = "mine";
                UI.Click(form, "saveAsButton");
                UI.SetMask(form, "Free text,other,<none>");
                UI.Find<ComboBox>(form, "comboBox_sorttype").SelectedIndex = 3;
                UI.Find<TextBox>(form, "textBox_directoy").Text = @"\Else";

                UI.Click(form, "loadButton");
                Assert.Equal("[Assembly position]", UI.Find<Label>(form, "label_filename").Text);
                Assert.Equal("Assembly position,,<none>", UI.Find<TextBox>(form, "textBox_filenamemask").Text);
                Assert.Equal("a. Selected assemblies", UI.Find<ComboBox>(form, "comboBox_sorttype").Text);
                // \SKAP is brought back, not \Else, since the settings were saved before the
                // folder was changed.
                Assert.Equal(@"\SKAP", UI.Find<TextBox>(form, "textBox_directoy").Text);
                UI.Click(form, "button_export");
            }
            // The export after Load uses the restored one-part mask, so the names are only the
            // positions B1 and C1.
            Assert.Equal(new[] { "B1", "C1" }.Select(n => Path.Combine(model, "SKAP", n)), UI.Records(model).Select(r => r["SKAP_Att_Txt01"]));
        }

        [Fact]
        public void TheWindowClosesWhenTheHostExits()
        {
            string model = UI.Model(UI.Hall);
            Form1 form = UI.Start();
            // Removing model.txt stands for the host going away.
            File.Delete(Path.Combine(model, "model.txt"));
            // The messages are pumped for up to ten seconds, because the window closes on its own
            // loop and not on a direct call.
            DateTime until = DateTime.Now.AddSeconds(10);
            while (!form.IsDisposed && DateTime.Now < until)
            {
                Application.DoEvents();
            }
            Assert.True(form.IsDisposed);
        }
    }
}
