/*
 * Builds a Windows Forms window that opens a TIA Portal project without its user interface and
 * writes every PLC block of each CPU into one folder. The format comes from three check boxes that
 * act as a single choice. The export button handler releases any earlier project, opens the chosen
 * one, finds each CPU's PLC software and hands its block tree to a recursive walk that ends in a
 * per-block writer. The selected format and the per-block error list are form fields shared by
 * these steps; errors are collected during the walk and raised as one exception once it ends. The
 * TIA Portal instance and project stay open after an export until the next export or the form
 * closes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Siemens.Engineering;
using Siemens.Engineering.HW;
using Siemens.Engineering.SW;
using Siemens.Engineering.SW.Blocks;
using System.IO;

namespace pelraVex
{
    public class MainForm : Form
    {
        /// <summary>
        /// Kept open after an export ends; the next export closes and disposes both before opening
        /// again, and OnFormClosing releases them on exit.
        /// </summary>
        private TiaPortal _tiaPortal;
        private Project _currentProject;
        /// <summary>
        /// Read by ExportBlock for every block; OnFormatCheckChanged keeps it in step with
        /// whichever check box is ticked.
        /// </summary>
        private ExportFormat _selectedFormat = ExportFormat.SimaticSD;
        /// <summary>
        /// Holds one status text per failed block: ExportBlock appends to it, and btnExport_Click
        /// clears it and turns it into one summary.
        /// </summary>
        private readonly System.Collections.Generic.List<string> _blockErrors = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Owns the ToolTip created in InitializeComponent, so Dispose releases the tooltip with
        /// this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TextBox txtProjectPath;
        private TextBox txtExportPath;
        private Button btnBrowseProject;
        private Button btnBrowseExport;
        private Button btnExport;
        private Button btnImport;
        private Button btnViewBlocks;
        private Label lblProjectPath;
        private Label lblExportPath;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel statusLabel;
        private PictureBox pictureBoxLogo;
        private GroupBox grpExportFormat;
        private CheckBox chkSiemensSD;
        private CheckBox chkXML;
        private CheckBox chkNative;
        private ToolTip toolTip;

        public MainForm()
        {
            InitializeComponent();
            InitializeUI();
        }

        private void InitializeUI()
        {
            // Set event handlers after components are created
            btnBrowseProject.Click += new EventHandler(btnBrowseProject_Click);
            btnBrowseExport.Click += new EventHandler(btnBrowseExport_Click);
            btnExport.Click += new EventHandler(btnExport_Click);
            btnImport.Click += new EventHandler(btnImport_Click);
            btnViewBlocks.Click += new EventHandler(btnViewBlocks_Click);

            // Disable unavailable buttons
            btnImport.Enabled = false;
            btnViewBlocks.Enabled = false;

            // Add tooltips
            toolTip.SetToolTip(btnImport, "Import functionality will be available in a future release");
            toolTip.SetToolTip(btnViewBlocks, "Block viewer will be available in a future release");
            toolTip.SetToolTip(chkSiemensSD, "Export LAD blocks and Data Blocks in SIMATIC SD format (.s7dcl)");
            toolTip.SetToolTip(chkXML, "Export all blocks in XML format (.xml)");
            toolTip.SetToolTip(chkNative, "Export blocks in their native formats: SCL -> .scl, STL -> .awl, DB -> .db");

            // Initialize checkbox event handlers
            chkSiemensSD.CheckedChanged += OnFormatCheckChanged;
            chkXML.CheckedChanged += OnFormatCheckChanged;
            chkNative.CheckedChanged += OnFormatCheckChanged;

            // Set initial state
            chkSiemensSD.Checked = true;
            chkXML.Checked = false;
            chkNative.Checked = false;
            _selectedFormat = ExportFormat.SimaticSD;

            // Set logo
            try
            {
                // A missing or unreadable logo file leaves the picture box empty; the empty catch
                // lets start-up go on.
                string iconPath = Path.Combine(Application.StartupPath, "logo_circle.png");
                if (File.Exists(iconPath))
                {
                    pictureBoxLogo.Image = Image.FromFile(iconPath);
                }
            }
            catch { }
        }
        /// <summary>
        /// Makes the three check boxes behave as one choice that can't be empty. Unticking the
        /// other boxes raises this handler again for each of them with Checked false; by then the
        /// sender is ticked, so the else branch finds a ticked box and does nothing.
        /// </summary>
        private void OnFormatCheckChanged(object sender, EventArgs e)
        {
            CheckBox senderCheckbox = (CheckBox)sender;
            if (senderCheckbox.Checked)
            {
                // Uncheck other checkboxes
                if (senderCheckbox == chkSiemensSD)
                {
                    chkXML.Checked = false;
                    chkNative.Checked = false;
                    _selectedFormat = ExportFormat.SimaticSD;
                }
                else if (senderCheckbox == chkXML)
                {
                    chkSiemensSD.Checked = false;
                    chkNative.Checked = false;
                    _selectedFormat = ExportFormat.XML;
                }
                else if (senderCheckbox == chkNative)
                {
                    chkSiemensSD.Checked = false;
                    chkXML.Checked = false;
                    _selectedFormat = ExportFormat.Native;
                }
            }
            else
            {
                // Ensure at least one checkbox remains checked
                if (!chkSiemensSD.Checked && !chkXML.Checked && !chkNative.Checked)
                {
                    // Reached only when the user unticks the single ticked box, e.g. XML: all
                    // three are false, so XML is ticked again, which re-enters the first branch
                    // and selects XML once more.
                    senderCheckbox.Checked = true;
                }
            }
        }

        private void btnBrowseProject_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                // The pattern matches any extension beginning with .ap; the file is only opened
                // later, by the export.
                dialog.Filter = "TIA Portal Project|*.ap*";
                dialog.Title = "Select TIA Portal Project";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txtProjectPath.Text = dialog.FileName;
                    statusLabel.Text = "Project file selected: " + Path.GetFileName(dialog.FileName);
                }
            }
        }

        private void btnBrowseExport_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog())
            {
                dialog.Description = "Select Export Directory";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    txtExportPath.Text = dialog.SelectedPath;
                    statusLabel.Text = "Export directory selected: " + dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// Runs the whole export on the UI thread, with DoEvents between steps so the status text
        /// repaints. Both paths are only checked for being empty here; a project that can't be
        /// opened surfaces as an exception and lands in the catch below.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txtProjectPath.Text) || string.IsNullOrEmpty(txtExportPath.Text))
            {
                MessageBox.Show("Please select both project and export paths.", "Validation Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                statusLabel.Text = "Error: Missing project or export path";
                return;
            }

            // Kept off until the export ends, because the DoEvents calls below would otherwise let
            // a second click start a nested export that closes this one's project
            btnExport.Enabled = false;
            // Cleared so failures from an earlier export don't appear in this one's summary.
            _blockErrors.Clear();
            try
            {
                // Release a project and TIA Portal instance left from an earlier export
                if (_currentProject != null)
                {
                    _currentProject.Close();
                    _currentProject = null;
                }
                if (_tiaPortal != null)
                {
                    _tiaPortal.Dispose();
                    _tiaPortal = null;
                }

                // Initialize TIA Portal
                statusLabel.Text = "Opening TIA Portal...";
                Application.DoEvents();
                _tiaPortal = new TiaPortal(TiaPortalMode.WithoutUserInterface);
                
                // Open project
                FileInfo projectPath = new FileInfo(txtProjectPath.Text);
                statusLabel.Text = "Opening project...";
                Application.DoEvents();
                _currentProject = _tiaPortal.Projects.Open(projectPath);
                
                // Export blocks
                statusLabel.Text = "Exporting blocks...";
                Application.DoEvents();
                foreach (Device device in _currentProject.Devices)
                {
                    foreach (DeviceItem deviceItem in device.DeviceItems)
                    {
                        // Only the direct device items of each device are checked; those
                        // classified as CPU may carry PLC software.
                        if (deviceItem.Classification == DeviceItemClassifications.CPU)
                        {
                            // The null-conditional gives null when the item has no software
                            // container, and the as cast gives null when its software isn't PLC
                            // software; either way the item is skipped.
                            PlcSoftware plcSoftware = deviceItem.GetService<Siemens.Engineering.HW.Features.SoftwareContainer>()?.Software as PlcSoftware;
                            if (plcSoftware != null)
                            {
                                // The device item name becomes the prefix of every file name
                                // written for this CPU.
                                ExportBlocks(plcSoftware, deviceItem.Name, txtExportPath.Text);
                            }
                        }
                    }
                }

                // Blocks that failed are reported together once every other block is written
                if (_blockErrors.Count > 0)
                {
                    // Thrown into the catch below so the failure path shows one message; with two
                    // failures it reads "2 block(s) could not be exported. Error exporting block
                    // A: ... Error exporting block B: ...".
                    throw new Exception(_blockErrors.Count + " block(s) could not be exported. " + string.Join(" ", _blockErrors));
                }

                statusLabel.Text = "Export completed successfully.";
                
                // Show custom message box with OK and View Location options
                using (Form customMessageBox = new Form())
                {
                    customMessageBox.Text = "Success";
                    customMessageBox.Size = new Size(400, 150);
                    customMessageBox.StartPosition = FormStartPosition.CenterParent;
                    customMessageBox.FormBorderStyle = FormBorderStyle.FixedDialog;
                    customMessageBox.MaximizeBox = false;
                    customMessageBox.MinimizeBox = false;

                    Label lblMessage = new Label();
                    lblMessage.Text = "Export completed successfully!";
                    lblMessage.AutoSize = true;
                    lblMessage.Location = new Point(20, 20);
                    lblMessage.Font = new Font("Segoe UI", 9);
                    customMessageBox.Controls.Add(lblMessage);

                    Button btnOk = new Button();
                    btnOk.Text = "OK";
                    // Setting DialogResult also makes ShowDialog return when this button is
                    // pressed.
                    btnOk.DialogResult = DialogResult.OK;
                    btnOk.Size = new Size(100, 30);
                    btnOk.Location = new Point(80, 60);
                    btnOk.BackColor = Color.FromArgb(0, 120, 212);
                    btnOk.ForeColor = Color.White;
                    btnOk.FlatStyle = FlatStyle.Flat;
                    btnOk.Click += (s, ev) => { customMessageBox.Close(); };
                    customMessageBox.Controls.Add(btnOk);

                    Button btnOpenLocation = new Button();
                    btnOpenLocation.Text = "Open Location";
                    btnOpenLocation.Size = new Size(100, 30);
                    btnOpenLocation.Location = new Point(190, 60);
                    btnOpenLocation.BackColor = Color.FromArgb(0, 120, 212);
                    btnOpenLocation.ForeColor = Color.White;
                    btnOpenLocation.FlatStyle = FlatStyle.Flat;
                    btnOpenLocation.Click += (s, ev) => 
                    { 
                        // Opens the export folder in the Windows file explorer, then closes the
                        // dialog.
                        System.Diagnostics.Process.Start("explorer.exe", txtExportPath.Text);
                        customMessageBox.Close(); 
                    };
                    customMessageBox.Controls.Add(btnOpenLocation);

                    // Passing this form as owner makes the dialog modal to the main window and
                    // lets CenterParent centre it there.
                    customMessageBox.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                // Catches both the exceptions raised while opening TIA Portal or the project and
                // the collected block errors thrown above; a project or portal already opened
                // stays open.
                statusLabel.Text = "Export failed: " + ex.Message;
                MessageBox.Show("Error during export: " + ex.Message, "Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on success and failure alike, so the export button is usable again after
                // either.
                btnExport.Enabled = true;
            }
        }

        /// <summary>
        /// Writes all blocks of one PLC: blocks at the root of the block tree get an empty group
        /// name, so their file names have no group part, and each user group is then walked
        /// recursively.
        /// </summary>
        private void ExportBlocks(PlcSoftware plcSoftware, string deviceName, string exportPath)
        {
            // Create export directory if it doesn't exist
            Directory.CreateDirectory(exportPath);
            
            // Export blocks from main block group
            foreach (PlcBlock block in plcSoftware.BlockGroup.Blocks)
            {
                ExportBlock(plcSoftware, block, "", deviceName, exportPath);
            }

            // Recursively export blocks from user groups
            foreach (PlcBlockUserGroup group in plcSoftware.BlockGroup.Groups)
            {
                ExportBlocksInUserGroup(plcSoftware, group, deviceName, exportPath);
            }
        }

        /// <summary>
        /// Depth-first walk in which a group's own blocks come before its subgroups. Each block
        /// gets only its own group's name, not the names above it, so a block in group B inside
        /// group A is written with B alone.
        /// </summary>
        private void ExportBlocksInUserGroup(PlcSoftware plcSoftware, PlcBlockUserGroup blockGroup, string deviceName, string exportPath)
        {
            // Export blocks in current group - include device name and group path in filename
            foreach (PlcBlock block in blockGroup.Blocks)
            {
                ExportBlock(plcSoftware, block, blockGroup.Name, deviceName, exportPath);
            }

            // Recursively export blocks in subgroups
            foreach (PlcBlockUserGroup subGroup in blockGroup.Groups)
            {
                ExportBlocksInUserGroup(plcSoftware, subGroup, deviceName, exportPath);
            }
        }

        /// <summary>
        /// Writes one block in the selected format. Any exception is caught per block, so one
        /// failing block doesn't stop the rest of the export. The failure is shown in the status text
        /// and kept in _blockErrors, which btnExport_Click reports once all blocks are done.
        /// </summary>
        private void ExportBlock(PlcSoftware plcSoftware, PlcBlock block, string groupName, string deviceName, string exportPath)
        {
            try
            {
                // Create safe filename from block name and group name
                string groupPath = string.IsNullOrEmpty(groupName) ? "" : groupName.Replace('.', '_') + "_";
                // Splitting on every character not allowed in file names and joining with
                // underscores replaces each such character, so "Pump/1" becomes "Pump_1"; with
                // device "PLC_1" and the group above, the XML file is
                // "PLC_1_Motor_Ctrl_Pump_1.xml".
                string safeBlockName = string.Join("_", block.Name.Split(Path.GetInvalidFileNameChars()));

                // Export based on selected format
                switch (_selectedFormat)
                {
                    case ExportFormat.SimaticSD:
                        // Blocks in other languages write nothing in this format but still reach
                        // the "Exported block" status line.
                        if (block.ProgrammingLanguage == ProgrammingLanguage.LAD || block.ProgrammingLanguage == ProgrammingLanguage.DB)
                        {
                            // Takes the target folder and a base name without an extension.
                            block.ExportAsDocuments(new DirectoryInfo(exportPath), deviceName + "_" + groupPath + safeBlockName);
                        }
                        break;

                    case ExportFormat.XML:
                        string xmlPath = Path.Combine(exportPath, deviceName + "_" + groupPath + safeBlockName + ".xml");
                        block.Export(new FileInfo(xmlPath), ExportOptions.WithDefaults);
                        break;

                    case ExportFormat.Native:
                        // Only STL, SCL and DB get their own extension and are written as source; every
                        // other language falls back to an ".xml" export.
                        string extension = GetFileExtension(block.ProgrammingLanguage);
                        string nativePath = Path.Combine(exportPath, deviceName + "_" + groupPath + safeBlockName + extension);
                        if (extension == ".xml")
                        {
                            block.Export(new FileInfo(nativePath), ExportOptions.WithDefaults);
                        }
                        else
                        {
                            // Generates source text for this single block into the path with its
                            // language's extension, so an SCL block goes to a name ending
                            // "Pump_1.scl".
                            plcSoftware.ExternalSourceGroup.GenerateSource(new[] { block }, new FileInfo(nativePath));
                        }
                        break;
                }

                // Shown after each block, with DoEvents letting the label repaint during the long
                // export loop.
                statusLabel.Text = "Exported block: " + block.Name;
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                statusLabel.Text = "Error exporting block " + block.Name + ": " + ex.Message;
                // Keeps the same text shown in the status bar, so the final summary lists each
                // failing block with its message.
                _blockErrors.Add(statusLabel.Text);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Maps a block language to the file extension used by the Native format. Any language not
        /// listed, e.g. LAD, gets ".xml", which ExportBlock takes as the signal to use the XML
        /// export instead of source generation.
        /// </summary>
        private string GetFileExtension(ProgrammingLanguage language)
        {
            switch (language)
            {
                case ProgrammingLanguage.STL:
                    return ".awl";
                case ProgrammingLanguage.SCL:
                    return ".scl";
                case ProgrammingLanguage.DB:
                    return ".db";
                default:
                    return ".xml";
            }
        }

        private void btnImport_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Import functionality will be implemented in the next version.", "Coming Soon", 
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void btnViewBlocks_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Block viewer will be implemented in the next version.", "Coming Soon", 
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Releases the project and TIA Portal instance left open by the last export when the
        /// window closes; both stay null if no export got that far.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (_currentProject != null)
            {
                _currentProject.Close();
            }
            if (_tiaPortal != null)
            {
                _tiaPortal.Dispose();
            }
        }

        /// <summary>
        /// Disposes the container only when called through Dispose rather than a finalizer, then
        /// lets the base Form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three mutually exclusive choices; SimaticSD is the default both in the field
        /// initializer and in the initially ticked box.
        /// </summary>
        private enum ExportFormat
        {
            SimaticSD,
            XML,
            Native
        }

        /// <summary>
        /// Builds and lays out every control in code, with fixed pixel positions on a 560 by 420
        /// client area; the controls created here are wired to their handlers only afterwards, in
        /// InitializeUI.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.BackColor = System.Drawing.Color.White;
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Padding = new System.Windows.Forms.Padding(20);
            
            // Initialize all controls first
            this.txtProjectPath = new TextBox();
            this.txtExportPath = new TextBox();
            this.btnBrowseProject = new Button();
            this.btnBrowseExport = new Button();
            this.btnExport = new Button();
            this.btnImport = new Button();
            this.btnViewBlocks = new Button();
            this.lblProjectPath = new Label();
            this.lblExportPath = new Label();
            this.pictureBoxLogo = new PictureBox();
            this.grpExportFormat = new GroupBox();
            this.chkSiemensSD = new CheckBox();
            this.chkXML = new CheckBox();
            this.chkNative = new CheckBox();
            this.toolTip = new ToolTip(this.components);
            
            // Setup logo
            this.pictureBoxLogo.Location = new Point(20, 20);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Size(48, 48);
            this.pictureBoxLogo.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBoxLogo.BackColor = Color.Transparent;
            this.pictureBoxLogo.Cursor = Cursors.Hand;

            // YouTube channel label
            Label lblYouTube = new Label();
            lblYouTube.Text = "🎥";  // YouTube play button emoji
            lblYouTube.AutoSize = true;
            lblYouTube.Location = new Point(20, 72);
            lblYouTube.Font = new Font("Segoe UI", 9F);
            this.Controls.Add(lblYouTube);

            LinkLabel lnkYouTube = new LinkLabel();
            lnkYouTube.Text = "Visit YouTube Channel";
            lnkYouTube.AutoSize = true;
            lnkYouTube.Location = new Point(40, 72);
            lnkYouTube.Font = new Font("Segoe UI", 9F);
            lnkYouTube.LinkColor = Color.FromArgb(0, 120, 212);
            lnkYouTube.ActiveLinkColor = Color.FromArgb(0, 90, 158);
            lnkYouTube.LinkBehavior = LinkBehavior.HoverUnderline;
            this.Controls.Add(lnkYouTube);

            // Discord community label
            Label lblDiscord = new Label();
            lblDiscord.Text = "💬";  // Speech bubble emoji
            lblDiscord.AutoSize = true;
            lblDiscord.Location = new Point(20, 90);
            lblDiscord.Font = new Font("Segoe UI", 9F);
            this.Controls.Add(lblDiscord);

            LinkLabel lnkDiscord = new LinkLabel();
            lnkDiscord.Text = "Join Discord Community";
            lnkDiscord.AutoSize = true;
            lnkDiscord.Location = new Point(40, 90);
            lnkDiscord.Font = new Font("Segoe UI", 9F);
            lnkDiscord.LinkColor = Color.FromArgb(0, 120, 212);
            lnkDiscord.ActiveLinkColor = Color.FromArgb(0, 90, 158);
            lnkDiscord.LinkBehavior = LinkBehavior.HoverUnderline;
            lnkDiscord.Click += (sender, e) => System.Diagnostics.Process.Start("https://chat.community.example/invite/group");
            this.Controls.Add(lnkDiscord);

            // Contact email label
            Label lblEmail = new Label();
            lblEmail.Text = "✉";  // Email emoji
            lblEmail.AutoSize = true;
            lblEmail.Location = new Point(20, 108);
            lblEmail.Font = new Font("Segoe UI", 9F);
            this.Controls.Add(lblEmail);

            LinkLabel lnkEmail = new LinkLabel();
            lnkEmail.Text = "contact@mailbox.example";
            lnkEmail.AutoSize = true;
            lnkEmail.Location = new Point(40, 108);
            lnkEmail.Font = new Font("Segoe UI", 9F);
            lnkEmail.LinkColor = Color.FromArgb(0, 120, 212);
            lnkEmail.ActiveLinkColor = Color.FromArgb(0, 90, 158);
            lnkEmail.LinkBehavior = LinkBehavior.HoverUnderline;
            lnkEmail.Click += (sender, e) => System.Diagnostics.Process.Start("mailto:contact@mailbox.example");
            this.Controls.Add(lnkEmail);

            pictureBoxLogo.Click += (sender, e) => System.Diagnostics.Process.Start("https://video.channel.example/channel/main");
            lnkYouTube.Click += (sender, e) => System.Diagnostics.Process.Start("https://video.channel.example/channel/main");
            
            // Set application icon and logo
            try
            {
                string iconPath = Path.Combine(Application.StartupPath, "logo_circle.png");
                if (File.Exists(iconPath))
                {
                    using (Bitmap iconBitmap = new Bitmap(iconPath))
                    {
                        this.Icon = Icon.FromHandle(iconBitmap.GetHicon());
                        pictureBoxLogo.Image = Image.FromFile(iconPath);
                    }
                }
            }
            catch { }

            // Title label
            Label lblTitle = new Label();
            lblTitle.Text = "TIA Portal V20 Block Manager - V0.0.1";
            lblTitle.Font = new Font("Segoe UI", 14F, FontStyle.Regular);
            lblTitle.AutoSize = true;
            lblTitle.Location = new Point(76, 30);
            lblTitle.ForeColor = Color.FromArgb(0, 120, 212);
            this.Controls.Add(lblTitle);

            // Add separator line
            Panel separator = new Panel();
            separator.Height = 1;
            separator.Dock = DockStyle.Top;
            separator.Location = new Point(20, 120);
            separator.BackColor = Color.FromArgb(230, 230, 230);
            this.Controls.Add(separator);

            // Adjust layout below logo
            lblProjectPath.AutoSize = true;
            lblProjectPath.Location = new System.Drawing.Point(20, 140);
            lblProjectPath.Text = "Project Path";
            lblProjectPath.Font = new Font("Segoe UI Semibold", 9F);
            lblProjectPath.ForeColor = Color.FromArgb(51, 51, 51);
            
            txtProjectPath.Location = new System.Drawing.Point(20, 160);
            txtProjectPath.Size = new System.Drawing.Size(420, 25);
            txtProjectPath.BorderStyle = BorderStyle.FixedSingle;
            txtProjectPath.BackColor = Color.White;
            
            btnBrowseProject.Location = new System.Drawing.Point(450, 160);
            btnBrowseProject.Size = new System.Drawing.Size(90, 25);
            btnBrowseProject.Text = "Browse...";
            btnBrowseProject.FlatStyle = FlatStyle.Flat;
            btnBrowseProject.FlatAppearance.BorderColor = Color.FromArgb(204, 204, 204);
            btnBrowseProject.BackColor = Color.White;
            
            // Export path controls
            lblExportPath.AutoSize = true;
            lblExportPath.Location = new System.Drawing.Point(20, 200);
            lblExportPath.Text = "Export Path";
            lblExportPath.Font = new Font("Segoe UI Semibold", 9F);
            lblExportPath.ForeColor = Color.FromArgb(51, 51, 51);
            
            txtExportPath.Location = new System.Drawing.Point(20, 220);
            txtExportPath.Size = new System.Drawing.Size(420, 25);
            txtExportPath.BorderStyle = BorderStyle.FixedSingle;
            txtExportPath.BackColor = Color.White;
            
            btnBrowseExport.Location = new System.Drawing.Point(450, 220);
            btnBrowseExport.Size = new System.Drawing.Size(90, 25);
            btnBrowseExport.Text = "Browse...";
            btnBrowseExport.FlatStyle = FlatStyle.Flat;
            btnBrowseExport.FlatAppearance.BorderColor = Color.FromArgb(204, 204, 204);
            btnBrowseExport.BackColor = Color.White;

            // Buttons section
            this.btnExport.Location = new System.Drawing.Point(20, 265);
            this.btnExport.Size = new System.Drawing.Size(165, 32);
            this.btnExport.Text = "Export from TIA";
            this.btnExport.FlatStyle = FlatStyle.Flat;
            this.btnExport.BackColor = Color.FromArgb(0, 120, 212);
            this.btnExport.ForeColor = Color.White;
            this.btnExport.Font = new Font("Segoe UI Semibold", 9F);
            this.btnExport.FlatAppearance.BorderSize = 0;

            this.btnImport.Location = new System.Drawing.Point(195, 265);
            this.btnImport.Size = new System.Drawing.Size(165, 32);
            this.btnImport.Text = "Import to TIA";
            this.btnImport.FlatStyle = FlatStyle.Flat;
            this.btnImport.BackColor = Color.FromArgb(200, 200, 200);
            this.btnImport.ForeColor = Color.FromArgb(130, 130, 130);
            this.btnImport.Font = new Font("Segoe UI Semibold", 9F);
            this.btnImport.FlatAppearance.BorderSize = 0;
            this.btnImport.Enabled = false;

            this.btnViewBlocks.Location = new System.Drawing.Point(370, 265);
            this.btnViewBlocks.Size = new System.Drawing.Size(165, 32);
            this.btnViewBlocks.Text = "View Blocks";
            this.btnViewBlocks.FlatStyle = FlatStyle.Flat;
            this.btnViewBlocks.BackColor = Color.FromArgb(200, 200, 200);
            this.btnViewBlocks.ForeColor = Color.FromArgb(130, 130, 130);
            this.btnViewBlocks.Font = new Font("Segoe UI Semibold", 9F);
            this.btnViewBlocks.FlatAppearance.BorderSize = 0;
            this.btnViewBlocks.Enabled = false;
            
            // Export format group
            this.grpExportFormat.Text = "Export Format";
            this.grpExportFormat.Location = new System.Drawing.Point(20, 317);
            this.grpExportFormat.Size = new System.Drawing.Size(520, 60);
            this.grpExportFormat.Font = new Font("Segoe UI", 9F);
            this.grpExportFormat.ForeColor = Color.FromArgb(51, 51, 51);
            
            this.chkSiemensSD.Text = "SIMATIC SD Format";
            this.chkSiemensSD.Location = new System.Drawing.Point(20, 25);
            this.chkSiemensSD.AutoSize = true;
            this.grpExportFormat.Controls.Add(this.chkSiemensSD);
            
            this.chkXML.Text = "XML Format";
            this.chkXML.Location = new System.Drawing.Point(190, 25);
            this.chkXML.AutoSize = true;
            this.grpExportFormat.Controls.Add(this.chkXML);
            
            this.chkNative.Text = "Native Format";
            this.chkNative.Location = new System.Drawing.Point(360, 25);
            this.chkNative.AutoSize = true;
            this.grpExportFormat.Controls.Add(this.chkNative);

            // Setup status strip
            this.statusStrip = new StatusStrip();
            this.statusLabel = new ToolStripStatusLabel();
            this.statusLabel.Text = "Ready";
            this.statusLabel.Spring = true;
            this.statusLabel.TextAlign = ContentAlignment.MiddleLeft;
            
            this.statusStrip.SuspendLayout();
            this.statusStrip.Items.Clear();
            this.statusStrip.Items.Add(this.statusLabel);
            this.statusStrip.BackColor = Color.FromArgb(245, 245, 245);
            this.statusStrip.ForeColor = Color.FromArgb(51, 51, 51);
            this.statusStrip.Dock = DockStyle.Bottom;
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();

            // Add everything to form
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(560, 420);
            
            // Add all controls to the form
            this.Controls.Add(this.statusStrip);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                separator,
                lblTitle,
                this.pictureBoxLogo,
                lnkYouTube,
                lnkDiscord,
                lnkEmail,
                this.grpExportFormat,
                this.lblExportPath,
                this.lblProjectPath,
                this.btnViewBlocks,
                this.btnImport,
                this.btnExport,
                this.btnBrowseExport,
                this.btnBrowseProject,
                this.txtExportPath,
                this.txtProjectPath
            });
            
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "TIA Portal Block Manager V20 - V0.0.1";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
