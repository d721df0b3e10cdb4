/*
 * Exercises the main window through its real controls, reading and setting private fields by
 * reflection. Each test gets a fresh form and a unique temp folder holding a small project XML
 * file and an empty export folder. A click that opens a modal box is answered by a timer that runs
 * on the UI thread, so the click returns and the box's title becomes the result. Export results
 * are checked by comparing the export folder's sorted file names with expected lists. Parallel
 * runs are turned off because the timer takes any open form other than this test's own.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace pelraVex.Tests
{
    /// <summary>
    /// Drives the real main window: its private controls are reached by their field names, and
    /// each test has its own project file and export folder under the temp path.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// Rail_0 has software but is not a CPU, and PLC_3 is a CPU with no PlcSoftware, so neither
        /// should yield files. Expected names use only a block's innermost group: Valve in Pumps
        /// inside Line.A becomes PLC_1_Pumps_Valve, while Motor/DB in Line.A becomes
        /// PLC_1_Line_A_Motor_DB.
        /// </summary>
        private const string ProjectXml =
            "<Project>" +
            "<Device Name='Station_1'>" +
            "<DeviceItem Name='Rail_0'><PlcSoftware><Block Name='Rail' ProgrammingLanguage='LAD'>r</Block></PlcSoftware></DeviceItem>" +
            "<DeviceItem Name='PLC_1' Classification='CPU'><PlcSoftware>" +
            "<Block Name='Main' ProgrammingLanguage='LAD'>main</Block>" +
            "<Block Name='Calc' ProgrammingLanguage='SCL'>calc</Block>" +
            "<Group Name='Line.A'>" +
            "<Block Name='Motor/DB' ProgrammingLanguage='DB'>db</Block>" +
            "<Block Name='Old' ProgrammingLanguage='STL'>stl</Block>" +
            "<Group Name='Pumps'>" +
            "<Block Name='Pump' ProgrammingLanguage='FBD'>fbd</Block>" +
            "<Block Name='Valve' ProgrammingLanguage='LAD'>valve</Block>" +
            "</Group></Group></PlcSoftware></DeviceItem>" +
            "</Device>" +
            "<Device Name='Station_2'>" +
            "<DeviceItem Name='PLC_2' Classification='CPU'><PlcSoftware><Block Name='Main' ProgrammingLanguage='LAD'>main2</Block></PlcSoftware></DeviceItem>" +
            "<DeviceItem Name='PLC_3' Classification='CPU' />" +
            "</Device>" +
            "</Project>";

        /// <summary>
        /// A random name keeps each test's files apart, and Dispose deletes the whole folder
        /// recursively.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string _exportFolder;
        private readonly string _projectFile;
        private readonly MainForm _form = new MainForm();

        public MainFormTests()
        {
            _exportFolder = Path.Combine(_folder, "export");
            _projectFile = Path.Combine(_folder, "Plant.ap20");
            Directory.CreateDirectory(_exportFolder);
            File.WriteAllText(_projectFile, ProjectXml);
            // Showing the form makes its buttons visible, which PerformClick needs before it will
            // raise Click.
            _form.Show();
        }

        public void Dispose()
        {
            _form.Close();
            _form.Dispose();
            Directory.Delete(_folder, true);
        }

        private T Field<T>(string name)
        {
            // A misspelled field name makes GetField return null, and the test then fails with a
            // NullReferenceException rather than an assertion message.
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);
        }

        private string Status
        {
            get { return Field<ToolStripStatusLabel>("statusLabel").Text; }
        }

        private string[] ExportedFiles()
        {
            // An ordinal sort gives a fixed order to compare with the expected arrays, for example
            // PLC_1_Calc before PLC_1_Line_A_Motor_DB because 'C' sorts before 'L'.
            return Directory.GetFiles(_exportFolder).Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// Clicks the button and, once the modal form that the click opens shows, answers it (by
        /// default, closes it); returns that form's title.
        /// </summary>
        private string ClickAndAnswer(string button, Action<Form> answer = null)
        {
            string title = null;
            // This WinForms timer ticks inside the modal box's message loop, so it can act while
            // PerformClick is still blocked. If no box opens, the title stays null.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open != _form);
                if (dialog != null)
                {
                    // The timer stops before answering so that a later tick cannot answer the same
                    // box again while it closes.
                    timer.Stop();
                    title = dialog.Text;
                    (answer ?? (form => form.Close()))(dialog);
                }
            };
            timer.Start();
            Field<Button>(button).PerformClick();
            timer.Dispose();
            return title;
        }

        private string Export(string projectFile)
        {
            Field<TextBox>("txtProjectPath").Text = projectFile;
            Field<TextBox>("txtExportPath").Text = _exportFolder;
            // The result is the title of the message box that the export shows, such as "Success"
            // or "Error".
            return ClickAndAnswer("btnExport");
        }

        [Fact]
        public void StartsWithSimaticSdChosenAndFutureButtonsDisabled()
        {
            Assert.True(Field<CheckBox>("chkSiemensSD").Checked);
            Assert.False(Field<CheckBox>("chkXML").Checked);
            Assert.False(Field<CheckBox>("chkNative").Checked);
            Assert.False(Field<Button>("btnImport").Enabled);
            Assert.False(Field<Button>("btnViewBlocks").Enabled);
            Assert.Equal("Ready", this.Status);
        }

        [Fact]
        public void FormatCheckboxesActAsOneChoice()
        {
            CheckBox xml = Field<CheckBox>("chkXML");
            xml.Checked = true;
            Assert.False(Field<CheckBox>("chkSiemensSD").Checked);
            Assert.False(Field<CheckBox>("chkNative").Checked);

            xml.Checked = false;
            // Unchecking the only checked format is refused, so exactly one format stays chosen.
            Assert.True(xml.Checked);
        }

        [Fact]
        public void BrowseButtonsFillTheirPaths()
        {
            ClickAndAnswer("btnBrowseProject", dialog =>
            {
                dialog.Controls.OfType<ComboBox>().Single(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = _projectFile;
                dialog.Controls.OfType<Button>().Single(button => button.Text == "Open").PerformClick();
            });
            Assert.Equal(_projectFile, Field<TextBox>("txtProjectPath").Text);
            Assert.Equal("Project file selected: Plant.ap20", this.Status);

            string home = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            ClickAndAnswer("btnBrowseExport", dialog =>
            {
                TreeView tree = dialog.Controls.OfType<TreeView>().Single();
                // The first root node's child named Personal maps to the user's documents folder,
                // which the test then expects in the export path.
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(node => node.Text == "Personal");
                dialog.Controls.OfType<Button>().Single(button => button.Text == "OK").PerformClick();
            });
            Assert.Equal(home, Field<TextBox>("txtExportPath").Text);
            Assert.Equal("Export directory selected: " + home, this.Status);
        }

        [Fact]
        public void ExportWithoutProjectPathWarnsAndWritesNothing()
        {
            // With an empty project path the form shows a validation box and writes no files.
            Assert.Equal("Validation Error", Export(""));
            Assert.Equal("Error: Missing project or export path", this.Status);
            Assert.Empty(ExportedFiles());
        }

        /// <summary>
        /// The expected lists show three rules. SIMATIC SD writes only LAD and DB blocks: 4 files,
        /// skipping Calc, Old and Pump. XML writes all 7 CPU blocks. Native picks the extension by
        /// language: SCL gives .scl, DB gives .db, STL gives .awl, and the rest give .xml.
        /// </summary>
        [Theory]
        [InlineData("chkSiemensSD", new[] { "PLC_1_Line_A_Motor_DB.s7dcl", "PLC_1_Main.s7dcl", "PLC_1_Pumps_Valve.s7dcl", "PLC_2_Main.s7dcl" })]
        [InlineData("chkXML", new[] { "PLC_1_Calc.xml", "PLC_1_Line_A_Motor_DB.xml", "PLC_1_Line_A_Old.xml", "PLC_1_Main.xml", "PLC_1_Pumps_Pump.xml", "PLC_1_Pumps_Valve.xml", "PLC_2_Main.xml" })]
        [InlineData("chkNative", new[] { "PLC_1_Calc.scl", "PLC_1_Line_A_Motor_DB.db", "PLC_1_Line_A_Old.awl", "PLC_1_Main.xml", "PLC_1_Pumps_Pump.xml", "PLC_1_Pumps_Valve.xml", "PLC_2_Main.xml" })]
        public void ExportWritesEveryCpusBlocksInTheChosenFormat(string format, string[] expectedFiles)
        {
            Field<CheckBox>(format).Checked = true;
            List<bool> exportEnabled = new List<bool>();
            // The button state is recorded at each status change, so the test can require that the
            // button stays disabled during the run and is enabled again afterwards.
            Field<ToolStripStatusLabel>("statusLabel").TextChanged += (sender, e) => exportEnabled.Add(Field<Button>("btnExport").Enabled);
            Assert.Equal("Success", Export(_projectFile));
            Assert.Equal("Export completed successfully.", this.Status);
            Assert.Equal(expectedFiles, ExportedFiles());
            // Files ending in .xml must start with '<' and no other file may. For example,
            // PLC_1_Calc.scl holds only "calc".
            Assert.All(expectedFiles, name => Assert.Equal(name.EndsWith(".xml"), File.ReadAllText(Path.Combine(_exportFolder, name)).StartsWith("<")));
            Assert.DoesNotContain(true, exportEnabled);
            Assert.True(Field<Button>("btnExport").Enabled);
        }

        [Fact]
        public void ExportFailuresAreReported()
        {
            // A project path that does not exist ends in an "Error" box.
            Assert.Equal("Error", Export(Path.Combine(_folder, "Missing.ap20")));
            Assert.StartsWith("Export failed:", this.Status);

            // A second export into the same folder: each block fails on its own, and the export
            // reports them all as failed.
            Field<CheckBox>("chkXML").Checked = true;
            // The first XML export fills the folder. Block export opens files with
            // FileMode.CreateNew, so in the second run every one of the 7 existing files makes its
            // block fail.
            Assert.Equal("Success", Export(_projectFile));
            List<string> statuses = new List<string>();
            // The handler is attached after the first run, so only the failing run's statuses are
            // checked, and none of them may report a block as exported.
            Field<ToolStripStatusLabel>("statusLabel").TextChanged += (sender, e) => statuses.Add(this.Status);
            Assert.Equal("Error", Export(_projectFile));
            Assert.StartsWith("Export failed: 7 block(s) could not be exported.", this.Status);
            Assert.Contains("Error exporting block Main:", this.Status);
            Assert.DoesNotContain(statuses, status => status.StartsWith("Exported block"));
        }
    }
}
