/*
 * Runs the main window of a document editor whose documents, settings and column data are DataSet
 * files. Load restores window, preview and option settings from a per-user file, reads column data
 * from a path kept in the options, then shows a command-line file, the last-opened file or a new
 * document. Handlers share one flow: ConfirmSaveChanges copies view state in with CollectDocument
 * and compares it against savedDocument, SaveDocument writes, and OpenDocument or NewDocument
 * replace the document through ApplyDocument. A tracker checked at load, on save and on close
 * disables most commands when invalid and closes the form when expired.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Man.Windows.Tools;
using System.Threading;

using System.IO;

/// <summary>
/// Keeps the options table in the DataForm base through SetDataTable and the open document through
/// SetDataSet. ApplyOptions reads row 0 back with GetDataTable, and GetColumnDataPath reads its
/// value with GetString.
/// </summary>
internal sealed class MainForm : DataForm
{
    /// <summary>
    /// Shown by the constructor before InitializeComponent runs. CloseSplash may run several times
    /// during Load (from ApplyWindowSettings, the catch block and the finally block), so every
    /// close goes through that guarded method.
    /// </summary>
    private SplashForm splash;

    /// <summary>
    /// Null unless the one-argument constructor was used. ApplyWindowSettings, reached from Load,
    /// checks it before the stored last path, so a file given at start always wins over the
    /// last-opened one.
    /// </summary>
    private string startupFile;

    /// <summary>
    /// Set in one place, the expiry branch of Load. FormClosing then returns at once, so no save
    /// prompt, column data write or settings write happens, and Load's catch and finally blocks
    /// leave the status strip alone.
    /// </summary>
    private bool isShutDown;

    /// <summary>
    /// Gray fill panel that stands in for the work area while no document is shown; ShowDocument
    /// and ResetDocument swap its visibility with workPanel's.
    /// </summary>
    private Panel emptyPanel;

    /// <summary>
    /// Stays false until Shown fires. Both close handlers return early while it is false, so a
    /// close from inside Load, such as the expiry branch, neither prompts nor writes settings.
    /// </summary>
    private bool isShown;

    /// <summary>
    /// Set to true by ApplyOptions when the preview option is on and never reset here; Shown reads
    /// it once to open the preview window.
    /// </summary>
    private bool showPreviewOnStart;

    private DataSet database;

    /// <summary>
    /// Per-user settings DataSet read and written at GetSettingsPath; windowTable and optionsTable
    /// are tables inside it, and each is used through its row 0.
    /// </summary>
    private DataSet windowSettings;

    /// <summary>
    /// Row 0 holds main window and preview bounds and states, the MainView splitter sizes and
    /// scales, and the last document path and name.
    /// </summary>
    private DataTable windowTable;

    /// <summary>
    /// Row 0 holds display options. The same table goes to the base class and to PreferencesForm,
    /// and ApplyOptions re-reads it after the dialog returns OK.
    /// </summary>
    private DataTable optionsTable;

    /// <summary>
    /// Null until the first LoadRecentFiles or UpdateRecentFiles call; after that it is replaced,
    /// never edited, by each PathListStorage result.
    /// </summary>
    private DataTable recentFiles;

    /// <summary>
    /// DataSet kept at the path given by the column data option; it holds the item, link, tag,
    /// editor and info tables taken out in LoadColumnData.
    /// </summary>
    private DataSet columnData;
    private DataTable itemTable;
    private DataTable linkTable;
    private DataTable tagTable;
    /// <summary>
    /// Replaced by ItemEditorForm's table when that dialog returns OK. SaveColumnData removes the
    /// editor table from columnData by name and adds this one, so the edited copy is the one
    /// written.
    /// </summary>
    private DataTable editorTable;
    /// <summary>
    /// Row 0 holds caption, description, item, link and filter texts and two visibility flags;
    /// ApplyColumnData pushes them into MainView and SaveColumnData reads them back.
    /// </summary>
    private DataTable textTable;
    /// <summary>
    /// Empty means the document has no file yet. SaveDocument then shows the save dialog, and
    /// SaveWindowSettings keeps the previous last path instead of storing an empty one.
    /// </summary>
    private string currentPath;
    /// <summary>
    /// Display name used in the save prompt; a blank or whitespace name makes ConfirmSaveChanges
    /// build a message from AppInfo.UntitledName instead.
    /// </summary>
    private string currentName;
    /// <summary>
    /// Null after ResetDocument until NewDocument or OpenDocument assigns a DataSet;
    /// ConfirmSaveChanges takes a separate branch while it or savedDocument is null.
    /// </summary>
    private DataSet document;
    /// <summary>
    /// Assigned by ApplyDocument from the document and by CollectDocument from MainView; the export
    /// and column wizards get this field as their source.
    /// </summary>
    private DataTable nodeTable;

    /// <summary>
    /// The document's info table; row 0 holds the title, search text and node visibility flag that
    /// ApplyDocument reads and CollectDocument writes.
    /// </summary>
    private DataTable documentInfoTable;

    /// <summary>
    /// Copy of document taken after each load, new document and successful save; ConfirmSaveChanges
    /// compares it with the live document to decide whether to ask about saving.
    /// </summary>
    private DataSet savedDocument;
    /// <summary>
    /// Created once in InitializeView and kept for the life of the form, so its geometry and
    /// options survive being closed; the preview command shows or focuses this same instance.
    /// </summary>
    private PreviewForm previewForm;

    /// <summary>
    /// Created on demand by the preferences command and disposed and set back to null in that
    /// handler's finally block, whatever the dialog result.
    /// </summary>
    private PreferencesForm preferencesForm;

    /// <summary>
    /// Windows Forms timer left at its default interval; each tick refreshes the status strip. Load
    /// enables it after the first UpdateStatus call.
    /// </summary>
    private System.Windows.Forms.Timer statusTimer;

    private System.DateTime startDate;

    /// <summary>
    /// Created in Load and filled by InitializeTracker. Load, ConfirmSaveChanges, SaveDocument,
    /// SaveColumnData, CheckTracker and ShowRegistration all call Check on it, so it must exist
    /// before any save command can change its enabled state.
    /// </summary>
    private ChangeTracker tracker;

    /// <summary>
    /// Mirrors the last argument given to EnableCommands; it starts as true.
    /// </summary>
    private bool commandsEnabled;
    private System.ComponentModel.IContainer components;
    private MenuStrip mainMenu;
    private MainStatusStrip statusStrip;
    private ToolStripMenuItem fileMenu;
    private ToolStripMenuItem newMenuItem;
    private ToolStripMenuItem openMenuItem;
    private ToolStripSeparator fileSeparator1;
    private ToolStripMenuItem saveMenuItem;
    private ToolStripMenuItem saveAsMenuItem;
    private ToolStripSeparator fileSeparator2;
    private ToolStripMenuItem exitMenuItem;
    private ToolStripMenuItem helpMenu;
    private ToolStripMenuItem helpContentsMenuItem;
    private ToolStripMenuItem aboutMenuItem;
    private ImageList imageList;
    private ToolStripMenuItem viewMenu;
    private ToolStrip toolStrip;
    private ToolStripButton newButton;
    private ToolStripButton openButton;
    private ToolStripSeparator toolSeparator2;
    private ToolStripSeparator toolSeparator1;
    private ToolStripMenuItem toolsMenu;
    private ToolStripMenuItem recentMenuItem;
    private ToolStripSeparator fileSeparator3;
    private ToolStripMenuItem preferencesMenuItem;
    private ToolStripMenuItem registerMenuItem;
    private ToolStripMenuItem windowMenu;
    private ToolStripMenuItem leftHalfMenuItem;
    private ToolStripMenuItem rightHalfMenuItem;
    private ToolStripMenuItem topHalfMenuItem;
    private ToolStripMenuItem bottomHalfMenuItem;
    private ToolStripMenuItem fullScreenMenuItem;
    private ColoredPanel workPanel;
    private ToolStripSeparator toolsSeparator2;
    private MainView mainView;
    private ToolStripSeparator toolsSeparator1;
    private ToolStripMenuItem websiteMenuItem;
    private ToolStripButton saveButton;
    private ToolStripMenuItem previewMenuItem;
    private ToolStripMenuItem editItemsMenuItem;
    private ToolStripMenuItem printMenuItem;
    private ToolStripSeparator toolSeparator3;
    private ToolStripButton previewButton;
    private ToolStripSeparator toolSeparator4;
    private ToolStripButton editItemsButton;
    private ToolStripButton printButton;
    private ToolStripSeparator toolSeparator5;
    private ToolStripMenuItem exportMenuItem;
    private ToolStripMenuItem columnsMenuItem;
    private ToolStripButton exportButton;
    private ToolStripButton columnsButton;

    /// <summary>
    /// Order matters: the splash is painted first, controls are built, then the view is set up and
    /// the lifecycle handlers attached; settings, column data and the first document are loaded
    /// later in MainForm_Load.
    /// </summary>
    public MainForm()
    {
        this.commandsEnabled = true;
    
        // Refresh and DoEvents make the splash paint now, before InitializeComponent and
        // InitializeView keep the UI thread busy; the 100 ms sleep keeps it on screen briefly.
        this.splash = new SplashForm();
        this.splash.Show();
        this.splash.Refresh();
        Application.DoEvents();
        Thread.Sleep(100);

        // Must come before InitializeView, which docks, hides and wires the controls created here.
        this.InitializeComponent();

        this.startDate = System.DateTime.Today;

        this.windowSettings = null;
        this.document = null;
        this.savedDocument = null;

        this.emptyPanel = new Panel();
        this.emptyPanel.BringToFront();

        // The timer starts stopped; MainForm_Load sets Enabled only after the tracker exists and
        // the status strip has been updated once.
        this.statusTimer = new System.Windows.Forms.Timer();

        this.statusTimer.Tick += new EventHandler(this.StatusTimer_Tick);
        this.statusTimer.Stop();
        // Keeps the designer from running the view setup, which creates the preview form, loads
        // images by key and attaches handlers.
        if ((!this.DesignMode))
        {
            this.InitializeView();
        }

        // Load runs before the form first appears and Shown right after; Shown depends on Load
        // having already chosen and applied a document.
        Load += new EventHandler(this.MainForm_Load);
        Shown += new EventHandler(this.MainForm_Shown);
        FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
        FormClosed += new FormClosedEventHandler(this.MainForm_FormClosed);
    }

    /// <summary>
    /// The parameterless constructor runs first, so startupFile is set after setup but before Load,
    /// which is where it is read.
    /// </summary>
    public MainForm(string fileName) : this()
    {
        this.startupFile = fileName;
    }

    /// <summary>
    /// Refreshes the status strip on each timer tick; the DesignMode check keeps this from running
    /// in the designer.
    /// </summary>
    private void StatusTimer_Tick(object sender, EventArgs e)
    {
        if ((this.DesignMode))
        {
            return;
        }

        this.statusStrip.UpdateStatus();
    }

    /// <summary>
    /// Sets up everything that doesn't need the settings file: panels, title, minimum size, images,
    /// handlers and the preview form. Save commands start disabled until a document is shown.
    /// </summary>
    private void InitializeView()
    {
        ToolStripManager.RenderMode = ToolStripManagerRenderMode.System;
        this.emptyPanel = new Panel();
        this.emptyPanel.BackColor = SystemColors.AppWorkspace;
        this.emptyPanel.Dock = DockStyle.Fill;
        // Added after InitializeComponent's controls; it fills the client area until ShowDocument
        // hides it.
        this.Controls.Add(this.emptyPanel);

        this.workPanel.Dock = DockStyle.Fill;
        // Stays hidden until ShowDocument makes it visible; ApplyWindowSettings and ResetDocument
        // hide it again.
        this.workPanel.Visible = false;

        this.Text = AppInfo.AppTitle;
        this.MinimumSize = new Size(600, 450);

        this.AssignImages();

        this.database = DatabaseFactory.Create();

        this.mainView.Dock = DockStyle.Fill;

        // The menu text from InitializeComponent is used as a format string, with its placeholder
        // filled by the application title.
        this.helpContentsMenuItem.Text = string.Format(this.helpContentsMenuItem.Text, AppInfo.AppTitle);

        // Attached before save commands are disabled; the EnabledChanged handlers for save are
        // attached later in Load, because CheckTracker needs the tracker that Load creates.
        this.AttachHandlers();
        this.EnableSaveCommands(false);

        // Created here so that ApplyWindowSettings can restore its bounds during Load; MainView
        // reports selections to it.
        this.previewForm = new PreviewForm();
        this.mainView.SetSelectionHandler(previewForm);

    }

    /// <summary>
    /// Startup sequence. Tracker setup, settings load (which also picks and shows a document),
    /// column data load, then the tracker check that may close the form or disable commands. Any
    /// exception hides the menus and bars and shows an error instead of letting startup fail.
    /// </summary>
    private void MainForm_Load(object sender, EventArgs e)
    {
        if ((this.DesignMode))
        {
            return;
        }
        
        try
        {
            this.tracker = (new ChangeTracker());

            // Loads the tracker's values and keys; it must run before the Check call below.
            this.InitializeTracker();

            this.statusStrip.UpdateStatus();

            this.statusTimer.Enabled = true;

            // Clears document state and shows the empty panel before LoadWindowSettings may open
            // or create a document.
            this.ResetDocument(true);
            bool settingsExisted = false;
            // Besides loading settings, this applies window geometry and options and opens the
            // first document through ApplyWindowSettings; existed reports whether the settings
            // file was on disk.
            this.LoadWindowSettings(out settingsExisted);
            bool columnDataExisted = false;
            // Runs after the settings load because the column data path is read from the options
            // table set there.
            this.LoadColumnData(out columnDataExisted);
            bool firstResult = false;
            bool expired = false;
            bool known = false;
            // The first argument is true and settingsExisted is passed in; only valid, known and
            // expired are used below.
            bool valid = this.tracker.Check(true, settingsExisted, out firstResult, out known, out expired);
            // A settings file on disk while the tracker does not report known counts as expired.
            // On a first start with no settings file, known false does not force this branch.
            if (((settingsExisted == true) && (known == false)))
            {
                expired = true;
            }
           
            // Expiry path: the form is hidden and isShutDown set so FormClosing skips all prompts
            // and writes, the message is shown modally, and the form closes before anything else
            // runs.
            if ((expired == true))
            {
                this.Hide();
                this.isShutDown = true;
        
                // The form is disabled while the expiry message is up, so the hidden form takes no
                // input behind the dialog.
                Enabled = false;
                MessageDialog messageDialog = (new MessageDialog());
                try
                {
                    messageDialog.Size = (new Size((int)350, (int)150));
                    messageDialog.SetIcon(MessageBoxIcon.Hand);
                    messageDialog.SetMessage(AppInfo.ExpiredMessage);
                    messageDialog.ShowDialog(this);
                }
                finally
                {
                    messageDialog.Dispose();
                }

                // Mono drops WM_CLOSE while the form is disabled, so the form is enabled first.
                Enabled = true;
                this.Close();
                return;
            }
            // On a first start the default settings are written at once, so the next start finds
            // the file and sees settingsExisted true. Access denied is ignored and the file stays
            // unwritten.
            string settingsPath = this.GetSettingsPath();
            if ((settingsExisted == false))
            {
                try
                {
                    ErrorReporter.WriteDataSet(settingsPath, this.windowSettings);
                }
                catch (UnauthorizedAccessException)
                {
                }
            }

            // Each enabled change on these three save commands now reruns CheckTracker; attaching
            // them earlier would have run Check on a tracker that did not exist yet.
            this.saveMenuItem.EnabledChanged += (new EventHandler(this.SaveCommand_EnabledChanged));
            this.saveAsMenuItem.EnabledChanged += (new EventHandler(this.SaveCommand_EnabledChanged));
            this.saveButton.EnabledChanged += (new EventHandler(this.SaveCommand_EnabledChanged));
            
            // An invalid check disables document commands and shows the welcome dialog; New, Open
            // and the window, help and registration commands stay usable.
            if ((valid == false))
            {
                this.EnableCommands(valid);

                bool skipWelcome = false;
                if ((skipWelcome == false))
                {
                    WelcomeDialog welcomeDialog = new WelcomeDialog();
                    try
                    {
                        welcomeDialog.ShowDialog(this);
                    }
                    finally
                    {
                        welcomeDialog.Dispose();
                    }
                }
            }
        }
        catch (System.Exception)
        {
            // The splash is closed first so the error box isn't left behind it. If the form was
            // already disposed by the expiry close, nothing else is touched.
            this.CloseSplash();
            if ((this.IsDisposed == true))
            {
                return;
            }

            // Outside the expiry path the form stays open but stripped of menu, toolbar and status
            // strip, with save disabled, so only the error message and window remain.
            if ((this.isShutDown == false))
            {
                this.mainMenu.Visible = false;
                this.toolStrip.Visible = false;
                this.statusStrip.Visible = false;
                ErrorReporter.ShowError(this, (AppInfo.AppTitle + ResourceStrings.Get(1387459789)));
                this.EnableSaveCommands(false);
            }
        }
        finally
        {
            // The progress bar is hidden unless the expiry path ran; CloseSplash runs again
            // because an exception may have come before ApplyWindowSettings closed it.
            if ((this.isShutDown == false))
            {
                this.statusStrip.GetProgressBar().Visible = false;
            }
            this.CloseSplash();
        }
    }

    private void MainForm_Shown(object sender, EventArgs e)
    {
        // Mono raises Shown even after a close in Load; the DoEvents below would eat its quit.
        if ((this.IsDisposed == true))
        {
            return;
        }
        // Set before DoEvents so that a close handled during it already goes through the full
        // FormClosing path.
        this.isShown = true;
        Application.DoEvents();

        // The view is reloaded only after the form is on screen and pending messages have been
        // handled.
        this.mainView.ReloadView();

        // Opens the preview through the same handler as the menu, so an already visible preview is
        // only focused.
        if ((this.showPreviewOnStart == true))
        {
            PreviewMenuItem_Click(this, new EventArgs());
        }
    }

    /// <summary>
    /// Looks up each image by the key InitializeComponent gave it with SetKeyName; each toolbar
    /// button uses the same key as its menu item so the pair shows the same picture. A key not in
    /// the list gives a null image.
    /// </summary>
    private void AssignImages()
    {
        this.newMenuItem.Image = this.imageList.Images[ResourceStrings.Get(1387459822)];
        this.openMenuItem.Image = this.imageList.Images[ResourceStrings.Get(1387446432)];
        this.saveMenuItem.Image = this.imageList.Images[ResourceStrings.Get(1387442368)];
        this.saveAsMenuItem.Image = this.imageList.Images[ResourceStrings.Get(1387459732)];
        this.exitMenuItem.Image = this.imageList.Images[ResourceStrings.Get(1387431143)];
        this.previewMenuItem.Image = this.imageList.Images[ResourceStrings.Get(1387459719)];
        this.editItemsMenuItem.Image = this.imageList.Images[ResourceStrings.Get(1387459767)];
        this.printMenuItem.Image = this.imageList.Images[ResourceStrings.Get(1387459772)];
        this.exportMenuItem.Image = this.imageList.Images[ResourceStrings.Get(1387459755)];
        this.columnsMenuItem.Image = this.imageList.Images[ResourceStrings.Get(1387459664)];
        this.preferencesMenuItem.Image = this.imageList.Images[ResourceStrings.Get(1387459652)];
        this.leftHalfMenuItem.Image = this.imageList.Images[ResourceStrings.Get(1387459703)];
        this.rightHalfMenuItem.Image = this.imageList.Images[ResourceStrings.Get(1387459686)];
        this.topHalfMenuItem.Image = this.imageList.Images[ResourceStrings.Get(1387459604)];
        this.bottomHalfMenuItem.Image = this.imageList.Images[ResourceStrings.Get(1387459588)];
        this.fullScreenMenuItem.Image = this.imageList.Images[ResourceStrings.Get(1387459633)];
        this.helpContentsMenuItem.Image = this.imageList.Images[ResourceStrings.Get(1387459616)];
        this.registerMenuItem.Image = (Image)(this.imageList.Images[ResourceStrings.Get(1387431594)]);
      
        this.newButton.Image = this.imageList.Images[ResourceStrings.Get(1387459822)];
        this.openButton.Image = this.imageList.Images[ResourceStrings.Get(1387446432)];
        this.saveButton.Image = this.imageList.Images[ResourceStrings.Get(1387442368)];
        this.previewButton.Image = this.imageList.Images[ResourceStrings.Get(1387459719)];
        this.editItemsButton.Image = this.imageList.Images[ResourceStrings.Get(1387459767)];
        this.printButton.Image = this.imageList.Images[ResourceStrings.Get(1387459772)];
        this.exportButton.Image = this.imageList.Images[ResourceStrings.Get(1387459755)];
        this.columnsButton.Image = this.imageList.Images[ResourceStrings.Get(1387459664)];
    }

    /// <summary>
    /// Toolbar buttons share handlers with their menu items, so both run identical code. Recent,
    /// exit, preferences, the window commands, help, register, website and about have menu items
    /// only.
    /// </summary>
    private void AttachHandlers()
    {
        this.newMenuItem.Click += new EventHandler(this.NewMenuItem_Click);
        this.openMenuItem.Click += new EventHandler(this.OpenMenuItem_Click);
        this.saveMenuItem.Click += new EventHandler(this.SaveMenuItem_Click);
        this.saveAsMenuItem.Click += new EventHandler(this.SaveAsMenuItem_Click);
        this.recentMenuItem.Click += new EventHandler(this.RecentMenuItem_Click);
        this.exitMenuItem.Click += new EventHandler(this.ExitMenuItem_Click);
        this.previewMenuItem.Click += new EventHandler(this.PreviewMenuItem_Click);
        this.editItemsMenuItem.Click += new EventHandler(this.EditItemsMenuItem_Click);
        this.printMenuItem.Click += new EventHandler(this.PrintMenuItem_Click);
        this.exportMenuItem.Click += new EventHandler(this.ExportMenuItem_Click);
        this.columnsMenuItem.Click += new EventHandler(this.ColumnsMenuItem_Click);
        this.preferencesMenuItem.Click += new EventHandler(this.PreferencesMenuItem_Click);
        this.leftHalfMenuItem.Click += new EventHandler(this.LeftHalfMenuItem_Click);
        this.rightHalfMenuItem.Click += new EventHandler(this.RightHalfMenuItem_Click);
        this.topHalfMenuItem.Click += new EventHandler(this.TopHalfMenuItem_Click);
        this.bottomHalfMenuItem.Click += new EventHandler(this.BottomHalfMenuItem_Click);
        this.fullScreenMenuItem.Click += new EventHandler(this.FullScreenMenuItem_Click);
        this.helpContentsMenuItem.Click += new EventHandler(this.HelpContentsMenuItem_Click);
        this.aboutMenuItem.Click += new EventHandler(this.AboutMenuItem_Click);
        this.registerMenuItem.Click += (new EventHandler(this.RegisterMenuItem_Click));
        this.websiteMenuItem.Click += new EventHandler(this.WebsiteMenuItem_Click);
     
        this.newButton.Click += new EventHandler(this.NewMenuItem_Click);
        this.openButton.Click += new EventHandler(this.OpenMenuItem_Click);
        this.saveButton.Click += new EventHandler(this.SaveMenuItem_Click);
        this.previewButton.Click += new EventHandler(this.PreviewMenuItem_Click);
        this.editItemsButton.Click += new EventHandler(this.EditItemsMenuItem_Click);
        this.printButton.Click += new EventHandler(this.PrintMenuItem_Click);
        this.exportButton.Click += new EventHandler(this.ExportMenuItem_Click);
        this.columnsButton.Click += new EventHandler(this.ColumnsMenuItem_Click);
      
    }

    /// <summary>
    /// Touches only the three save commands. After Load attaches the EnabledChanged handlers, each
    /// real change reruns CheckTracker, so enabling them here can be undone at once by
    /// EnableCommands(false) when the tracker check fails.
    /// </summary>
    private void EnableSaveCommands(bool enabled)
    {
        this.saveMenuItem.Enabled = enabled;
        this.saveAsMenuItem.Enabled = enabled;
        this.saveButton.Enabled = enabled;
    }

    /// <summary>
    /// Can be called any number of times: a null or disposed splash is skipped, and any exception
    /// from Close is swallowed so startup isn't stopped by the splash.
    /// </summary>
    private void CloseSplash()
    {
        try
        {
            if (((this.splash != null) && (this.splash.IsDisposed == false)))
            {
                this.splash.Close();
            }
        }
        catch
        {
        }
    }

    /// <summary>
    /// Close sequence: ask about unsaved changes, save the document if asked, write column data,
    /// update the recent list, write window settings. Any refusal or failed write up to the column
    /// data step cancels the close.
    /// </summary>
    private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
    {
        // Closes before Shown (the expiry path) and the expiry shutdown itself skip every prompt
        // and write.
        if ((this.isShown == false))
        {
            return;
        }

        if ((this.isShutDown == true))
        {
            return;
        }

        try
        {
            this.Cursor = Cursors.WaitCursor;

            bool saveFirst = false;
            // ConfirmSaveChanges returns false only when the user chose Cancel; then the form
            // stays open.
            if ((ConfirmSaveChanges(out saveFirst) == false))
            {
                e.Cancel = true;
                return;
            }
            // A cancelled or refused document save keeps the form open, as a cancelled prompt does.
            if ((saveFirst == true) && (this.SaveDocument() == false))
            {
                e.Cancel = true;
                return;
            }

            // Runs after the document save. A failed write keeps the form open so another path can
            // be chosen.
            bool saved = this.SaveColumnData();
            if ((saved == false))
            {
                e.Cancel = true;
                // A failed column data write opens preferences so the column data path can be
                // changed; the close was already cancelled, so the user must close again.
                this.PreferencesMenuItem_Click(this, e);
                return;
            }

            // Adds the current path to the recent list, so the document open at exit is listed
            // next time.
            this.UpdateRecentFiles();
            // Comes last because it sets WindowState to Normal to read normal bounds, which
            // visibly resizes a maximized window.
            this.SaveWindowSettings();

        }
        catch (System.Exception ex)
        {
            if ((this.isShown == false))
            {  
                return;
            }

            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }

    }

    private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        if ((this.isShown == false))
        {
            return;
        }
    }

    /// <summary>
    /// Three outcomes: no file gives defaults and existed false; a readable file is used as is or
    /// upgraded when not current; a read or upgrade failure gives defaults but existed stays true.
    /// It returns true or throws from ApplyWindowSettings.
    /// </summary>
    private bool LoadWindowSettings(out bool existed)
    {
        existed = false;
        string settingsPath = this.GetSettingsPath();
        if ((File.Exists(settingsPath) == false))
        {
            this.windowSettings = SettingNames.CreateDefaults();
        }
        else
        {
            existed = true;
            try
            {
                DataSet loaded = ErrorReporter.ReadDataSet(settingsPath);
                if ((SettingNames.IsCurrent(loaded) == true))
                {
                    this.windowSettings = loaded;
                }
                else
                {
                    this.windowSettings = SettingNames.Upgrade(loaded);
                }
            }
            catch
            {
                this.windowSettings = SettingNames.CreateDefaults();
            }
        }
        this.windowTable = this.windowSettings.Tables[AppInfo.WindowTableName];
        this.optionsTable = this.windowSettings.Tables[AppInfo.OptionsTableName];
        // Makes the options table the base class's data table; ApplyOptions reads it back with
        // GetDataTable, so this must precede ApplyWindowSettings.
        this.SetDataTable(this.optionsTable);
        this.ApplyWindowSettings();
        return true;
    }

    /// <summary>
    /// Plain string concatenation with no separator added, so AppInfo.SettingsFolder and the folder
    /// from GetUserFolder must carry their own separators.
    /// </summary>
    private string GetSettingsPath()
    {
        string folder = ErrorReporter.GetUserFolder();
        string settingsPath = folder + AppInfo.SettingsFolder + AppInfo.SettingsFileName;
        return settingsPath;
    }

    /// <summary>
    /// Reads row 0 of the window table with Convert.ToInt32, so a missing or non-numeric value
    /// throws into MainForm_Load's catch. It then applies options and chooses the first document:
    /// startup file, else last file, else a new one.
    /// </summary>
    private bool ApplyWindowSettings()
    {
        DataRow row = this.windowTable.Rows[0];
        int top = Convert.ToInt32(row[ResourceStrings.Get(1387460680)]);
        int left = Convert.ToInt32(row[ResourceStrings.Get(1387460675)]);
        int width = Convert.ToInt32(row[ResourceStrings.Get(1387460734)]);
        int height = Convert.ToInt32(row[ResourceStrings.Get(1387460706)]);
        int state = Convert.ToInt32(row[ResourceStrings.Get(1387460629)]);
        string lastPath = row[ResourceStrings.Get(1387460611)].ToString();
        string lastName = row[ResourceStrings.Get(1387460656)].ToString();
        int sidebarWidth = Convert.ToInt32(row[ResourceStrings.Get(1387460652)]);
        int bottomHeight = Convert.ToInt32(row[ResourceStrings.Get(1387462599)]);
        int leftHeight = Convert.ToInt32(row[ResourceStrings.Get(1387462646)]);
        int nodeScale = Convert.ToInt32(row[ResourceStrings.Get(1387462628)]);
        int itemScale = Convert.ToInt32(row[ResourceStrings.Get(1387462555)]);
        int previewTop = Convert.ToInt32(row[ResourceStrings.Get(1387462575)]);
        int previewLeft = Convert.ToInt32(row[ResourceStrings.Get(1387462579)]);
        int previewWidth = Convert.ToInt32(row[ResourceStrings.Get(1387462492)]);
        int previewHeight = Convert.ToInt32(row[ResourceStrings.Get(1387462519)]);
        int previewState = Convert.ToInt32(row[ResourceStrings.Get(1387462497)]);
        this.Location = new Point(left, top);
        this.Size = new Size(width, height);
        // The stored int is cast straight to FormWindowState: 0 Normal, 1 Minimized, 2 Maximized.
        // SaveWindowSettings never stores 1, since it restores a minimized window first.
        this.WindowState = (FormWindowState)state;

        this.mainView.SetSidebarWidth(sidebarWidth);
        this.mainView.SetBottomHeight(bottomHeight);
        this.mainView.SetLeftHeight(leftHeight);
        this.mainView.SetNodeScale(nodeScale);
        this.mainView.SetItemScale(itemScale);

        // Manual start position makes the stored location apply when the preview is first shown
        // instead of a default position.
        this.previewForm.StartPosition = FormStartPosition.Manual;
        this.previewForm.Location = new Point(previewLeft, previewTop);
        this.previewForm.Size = new Size(previewWidth, previewHeight);
        this.previewForm.WindowState = (FormWindowState)previewState;

        this.workPanel.Visible = false;
        this.ApplyOptions();
        // The splash is closed here so it is gone before any of the prompts, warnings or open
        // errors below appear.
        this.CloseSplash();

        // A startup file that does not exist gives a new document with no message; only a missing
        // last path gets a warning.
        if (this.startupFile != null)
        {
            if (File.Exists(this.startupFile) == true)
            {
                // A file that can't be read gives a new document, after the error.
                if ((this.OpenDocument(this.startupFile) == false))
                {
                    this.NewDocument();
                }
                this.ShowDocument();
                this.EnableSaveCommands(true);
            }
            else
            {
                this.NewDocument();
                this.ShowDocument();
                this.EnableSaveCommands(true);
            }
        }
        else if (lastPath != string.Empty)
        {
            if (File.Exists(lastPath) == true)
            {
                DataRow optionsRow = this.optionsTable.Rows[0];
                // The stored skip flag true opens the last file without asking.
                bool skipPrompt = Convert.ToBoolean(optionsRow[ResourceStrings.Get(1387460694)]);

                bool askUser = (skipPrompt == false);
                bool openLast = false;
                if ((askUser == true))
                {
                    string message = string.Empty;
                    message = (message + (ResourceStrings.Get(1387400149) + (lastName + ResourceStrings.Get(1387400138))));
                    message = (message + ResourceStrings.Get(1387400087));
                    message = (message + lastPath);
                    ConfirmDialog confirmDialog = new ConfirmDialog();
                    confirmDialog.SetMessage(message);
                    confirmDialog.SetChecked(skipPrompt);

                    // Only OK opens the last file and stores the dialog's check box back into the
                    // options row; any other result starts a new document and leaves the option
                    // unchanged.
                    if ((DialogResult.OK == confirmDialog.ShowDialog(this)))
                    {
                        openLast = true;
                        skipPrompt = confirmDialog.GetChecked();
                        optionsRow[ResourceStrings.Get(1387460694)] = skipPrompt;
                    }
                    confirmDialog.Dispose();
                }
                else
                {
                    openLast = true;
                }
                if ((openLast == true))
                {
                    // Opens with the stored name, so the title shown matches the one saved; a
                    // failed read is reported inside OpenDocument and falls back to a new
                    // document.
                    if ((this.OpenDocument(lastPath, lastName) == false))
                    {
                        this.NewDocument();
                    }
                    this.ShowDocument();
                    this.EnableSaveCommands(true);
                }
                else
                {
                    this.NewDocument();
                    this.ShowDocument();
                    this.EnableSaveCommands(true);
                }
            }
            else
            {
                // A last path that no longer exists produces a warning built from the stored name
                // and path, then a new document.
                string warning = string.Empty;
                warning = (warning + (ResourceStrings.Get(1387400149) + (lastName + ResourceStrings.Get(1387400074))));
                warning = (warning + ResourceStrings.Get(1387400087));
                warning = (warning + lastPath);
                ErrorReporter.ShowWarning(this, warning);
                this.NewDocument();
                this.ShowDocument();
                this.EnableSaveCommands(true);
            }
        }
        else
        {
            this.NewDocument();
            this.ShowDocument();
            this.EnableSaveCommands(true);
        }
        return true;
    }

    /// <summary>
    /// Writes window and preview geometry, view sizes and the last document into row 0, then saves
    /// the settings file. Access denied is ignored; any other write failure propagates into
    /// FormClosing's catch.
    /// </summary>
    private bool SaveWindowSettings()
    {
        System.Data.DataRow row = this.windowTable.Rows[0];
        // A minimized window is restored first so Minimized is never stored. The current state is
        // then recorded and the window set to Normal, so the bounds saved are normal bounds; a
        // maximized window stores 2 plus its restored size.
        if ((FormWindowState.Minimized == this.WindowState))
        {
            this.WindowState = FormWindowState.Normal;
        }
        row[ResourceStrings.Get(1387460629)] = (int)this.WindowState;
        this.WindowState = FormWindowState.Normal;
        row[ResourceStrings.Get(1387460680)] = this.Top;
        row[ResourceStrings.Get(1387460675)] = this.Left;
        row[ResourceStrings.Get(1387460734)] = this.Width;
        row[ResourceStrings.Get(1387460706)] = this.Height;
        // An unsaved document leaves the previous last path and name in place.
        if ((this.currentPath != string.Empty))
        {
            row[ResourceStrings.Get(1387460611)] = this.currentPath;
            row[ResourceStrings.Get(1387460656)] = this.currentName;
        }
        row[ResourceStrings.Get(1387460652)] = this.mainView.SidebarWidth();
        row[ResourceStrings.Get(1387462599)] = this.mainView.BottomHeight();
        row[ResourceStrings.Get(1387462646)] = this.mainView.LeftHeight();
        row[ResourceStrings.Get(1387462628)] = this.mainView.NodeScale();
        row[ResourceStrings.Get(1387462555)] = this.mainView.ItemScale();
        FormWindowState previewState = previewForm.WindowState;
        int previewTop = previewForm.Top;
        int previewLeft = previewForm.Left;
        int previewWidth = previewForm.Width;
        int previewHeight = previewForm.Height;
        // For a minimized or maximized preview, RestoreBounds gives the normal rectangle, while
        // the state itself is stored separately and reapplied by ApplyWindowSettings.
        if ((previewState != FormWindowState.Normal))
        {
            previewTop = previewForm.RestoreBounds.Top;
            previewLeft = previewForm.RestoreBounds.Left;
            previewWidth = previewForm.RestoreBounds.Width;
            previewHeight = previewForm.RestoreBounds.Height;
        }
        row[ResourceStrings.Get(1387462497)] = (int)previewState;
        row[ResourceStrings.Get(1387462575)] = previewTop;
        row[ResourceStrings.Get(1387462579)] = previewLeft;
        row[ResourceStrings.Get(1387462492)] = previewWidth;
        row[ResourceStrings.Get(1387462519)] = previewHeight;
        string settingsPath = this.GetSettingsPath();
        try
        {
            ErrorReporter.WriteDataSet(settingsPath, this.windowSettings);
        }
        catch (UnauthorizedAccessException)
        {
        }
        return true;
    }

    /// <summary>
    /// Rereads and parses the list file on each call, replacing the table; the recent command calls
    /// it before each display.
    /// </summary>
    private bool LoadRecentFiles()
    {
        string listText = PathListStorage.ReadListFile();
        this.recentFiles = PathListStorage.ParseListText(listText);
        return true;
    }

    /// <summary>
    /// Loads the list once if needed, adds currentPath, then saves and reloads through
    /// PathListStorage. Open and save run it before currentPath changes, so the outgoing document
    /// is the one recorded.
    /// </summary>
    private bool UpdateRecentFiles()
    {
        if ((this.recentFiles == null))
        {
            this.LoadRecentFiles();
        }
        this.recentFiles = PathListStorage.WithPathAdded(this.recentFiles, this.currentPath);
        this.recentFiles = PathListStorage.SaveAndReload(this.recentFiles);
        return true;
    }

    /// <summary>
    /// Same pattern as the settings load: missing file gives defaults with existed false, a
    /// readable file is used or upgraded, and a read failure gives defaults with existed true. The
    /// five tables are then taken by name and pushed into MainView.
    /// </summary>
    private bool LoadColumnData(out bool existed)
    {
        existed = false;
        string dataPath = this.GetColumnDataPath();
        if ((File.Exists(dataPath) == false))
        {
            this.columnData = ColumnNames.CreateDefaults();
        }
        else
        {
            existed = true;
            try
            {
                DataSet loaded = ErrorReporter.ReadDataSet(dataPath);
                if ((ColumnNames.IsCurrent(loaded) == true))
                {
                    this.columnData = loaded;
                }
                else
                {
                    this.columnData = ColumnNames.Upgrade(loaded);
                }
            }
            catch
            {
                this.columnData = ColumnNames.CreateDefaults();
            }
        }
        this.itemTable = this.columnData.Tables[AppInfo.ItemTableName];
        this.linkTable = this.columnData.Tables[AppInfo.LinkTableName];
        this.tagTable = this.columnData.Tables[AppInfo.TagTableName];
        this.editorTable = this.columnData.Tables[AppInfo.EditorTableName];
        this.textTable = this.columnData.Tables[AppInfo.InfoTableName];
        this.ApplyColumnData();
        return true;
    }

    /// <summary>
    /// Reads the path from the options with an empty default; an empty path makes File.Exists
    /// false, so LoadColumnData falls back to defaults.
    /// </summary>
    private string GetColumnDataPath()
    {
        string dataPath = this.GetString(SettingNames.ColumnDataPath, string.Empty);
        return dataPath;
    }

    /// <summary>
    /// Item, link and tag tables go to MainView first. The text row is read inside a try whose
    /// catch swallows everything, so a missing row or column skips the remaining setters instead of
    /// failing startup.
    /// </summary>
    private bool ApplyColumnData()
    {
        this.mainView.SetItemTable(this.itemTable);
        this.mainView.SetLinkTable(this.linkTable);
        this.mainView.SetTagTable(this.tagTable);
        try
        {
            DataRow row = this.textTable.Rows[0];
            string caption = row[ResourceStrings.Get(1387458903)].ToString();
            string description = row[ResourceStrings.Get(1387458887)].ToString();
            string itemText = row[ResourceStrings.Get(1387458935)].ToString();
            string linkText = row[ResourceStrings.Get(1387458937)].ToString();
            string filterText = row[ResourceStrings.Get(1387458923)].ToString();
            bool itemVisible = false;
            bool linkVisible = false;
            string itemVisibleText = row[ResourceStrings.Get(1387458844)].ToString();
            string linkVisibleText = row[ResourceStrings.Get(1387458871)].ToString();
            // TryParse leaves false for anything that isn't a bool string: "True" gives true,
            // while "yes" or an empty cell gives false.
            bool.TryParse(itemVisibleText, out itemVisible);
            bool.TryParse(linkVisibleText, out linkVisible);
            this.mainView.SetCaption(caption);
            this.mainView.SetDescription(description);
            this.mainView.SetItemText(itemText);
            this.mainView.SetLinkText(linkText);
            this.mainView.SetFilterText(filterText);
            this.mainView.SetItemVisible(itemVisible);
            this.mainView.SetLinkVisible(linkVisible);
        }
        catch
        {
        }
        return true;
    }

    /// <summary>
    /// An invalid tracker check returns true without writing, so closing goes on. Otherwise view
    /// texts and flags are copied into row 0, tables are taken back from MainView, and the DataSet
    /// is written; a false return keeps the form open.
    /// </summary>
    private bool SaveColumnData()
    {
        bool activated = false;
        bool valid = this.tracker.Check(out activated);
        if ((valid == false))
        {
            return true;
        }

        string caption = this.mainView.Caption();
        string description = this.mainView.Description();
        string itemText = this.mainView.ItemText();
        string linkText = this.mainView.LinkText();
        string filterText = this.mainView.FilterText();
        bool itemVisible = this.mainView.ItemVisible();
        bool linkVisible = this.mainView.LinkVisible();
        DataRow row = this.textTable.Rows[0];
        row[ResourceStrings.Get(1387458903)] = caption;
        row[ResourceStrings.Get(1387458887)] = description;
        row[ResourceStrings.Get(1387458935)] = itemText;
        row[ResourceStrings.Get(1387458937)] = linkText;
        row[ResourceStrings.Get(1387458923)] = filterText;
        row[ResourceStrings.Get(1387458844)] = itemVisible;
        row[ResourceStrings.Get(1387458871)] = linkVisible;
        this.itemTable = this.mainView.ItemTable();
        this.linkTable = this.mainView.LinkTable();
        this.tagTable = this.mainView.TagTable();
        string dataPath = this.GetColumnDataPath();
        // Removes the editor table by name and adds the current editorTable, so an edited copy
        // from ItemEditorForm replaces the one that was loaded.
        this.columnData.Tables.Remove(AppInfo.EditorTableName);
        this.columnData.Tables.Add(this.editorTable);
        try
        {
            ErrorReporter.WriteDataSet(dataPath, this.columnData);
        }
        catch (UnauthorizedAccessException)
        {
            string message = string.Empty;
            message = (message + ResourceStrings.Get(1387400105));
            message = (message + ResourceStrings.Get(1387400058));
            message = (message + ResourceStrings.Get(1387399945));
            ErrorReporter.ShowError(this, message);
            return false;
        }
        catch (ArgumentException)
        {
            string message = string.Empty;
            message = (message + ResourceStrings.Get(1387400105));
            message = (message + ResourceStrings.Get(1387399898));
            message = (message + ResourceStrings.Get(1387399917));
            ErrorReporter.ShowError(this, message);
            return false;
        }
        return true;
    }

    /// <summary>
    /// The empty path makes the three-argument overload show the open dialog.
    /// </summary>
    private bool OpenDocument()
    {
        return this.OpenDocument(string.Empty, string.Empty);
    }

    /// <summary>
    /// The display name is derived from the path by the three-argument overload.
    /// </summary>
    private bool OpenDocument(string path)
    {
        return this.OpenDocument(path, string.Empty);
    }

    /// <summary>
    /// Records the outgoing document in the recent list before currentPath changes. An empty path
    /// shows the open dialog, and cancelling it, or a file that can't be read, returns false with
    /// the document unchanged.
    /// </summary>
    private bool OpenDocument(string path, string name)
    {
        this.UpdateRecentFiles();
        string filePath = path;
        string fileName = name;
        if ((path == string.Empty))
        {
            OpenFileDialog openDialog = new OpenFileDialog();
            openDialog.Filter = AppInfo.FileFilter;
            openDialog.Title = AppInfo.OpenDialogTitle;
            if ((DialogResult.Cancel == openDialog.ShowDialog(this)))
            {
                return false;
            }
            filePath = openDialog.FileName;
            fileName = openDialog.SafeFileName;
        }
        // A name given by the caller or taken from the dialog's SafeFileName is kept; only a
        // missing name is derived from the path with GetFileTitle.
        if (fileName == string.Empty && filePath != string.Empty)
        {
            fileName = ErrorReporter.GetFileTitle(filePath);
        }

        // A read failure is reported and returns false, leaving the document and its path as they
        // were. Files in an older layout are merged into the current schema.
        try
        {
            DataSet loaded = ErrorReporter.ReadDataSet(filePath);
            if ((SettingsSchema.SchemaMatches(loaded) == true))
            {
                this.document = loaded;
            }
            else
            {
                this.document = SettingsSchema.MergeIntoSchema(loaded);
            }
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
            return false;
        }
        // ApplyDocument loads the tables into the view and takes a fresh savedDocument copy, so a
        // newly opened file compares as unchanged.
        this.ApplyDocument();
        this.currentPath = filePath;
        this.currentName = fileName;
        return true;
    }

    /// <summary>
    /// Saves to currentPath, showing the dialog only when there is none yet.
    /// </summary>
    private bool SaveDocument()
    {
        return this.SaveDocument(false);
    }

    /// <summary>
    /// Writes the document as it stands; callers run CollectDocument first (ConfirmSaveChanges does
    /// it before returning saveFirst), so view edits are in it. False means the tracker check
    /// failed, the dialog was cancelled or access was denied.
    /// </summary>
    private bool SaveDocument(bool saveAs)
    {
        bool activated = false;
        bool valid = this.tracker.Check(out activated);
        if ((valid == false))
        {
            return false;
        }

        // Records the outgoing path in the recent list before currentPath can change to the new
        // file.
        this.UpdateRecentFiles();
        string filePath = string.Empty;
        string fileName = string.Empty;
        if ((string.Empty == this.currentPath || saveAs == true))
        {
            SaveFileDialog saveDialog = new SaveFileDialog();
            saveDialog.Filter = AppInfo.FileFilter;
            saveDialog.Title = AppInfo.SaveDialogTitle;
            
            try
            {
                // The dialog starts in the current file's folder; a path FileInfo can't parse is
                // ignored and the dialog opens in its default folder.
                if ((0 < this.currentPath.Length))
                {
                    FileInfo fileInfo = new FileInfo(this.currentPath);
                    string directory = fileInfo.DirectoryName;
                    saveDialog.InitialDirectory = directory;
                }
            }
            catch
            {
            }

            if ((DialogResult.Cancel == saveDialog.ShowDialog(this)))
            {
                return false;
            }
            filePath = saveDialog.FileName;
            fileName = ErrorReporter.GetFileTitle(filePath);
        }
        else
        {
            filePath = this.currentPath;
            fileName = this.currentName;
        }
        // Only access denied is caught here; other write errors propagate to the caller's catch,
        // which reports them.
        try
        {
            ErrorReporter.WriteDataSet(filePath, this.document);
        }
        catch (UnauthorizedAccessException ex)
        {
            string message = ex.Message;
            ErrorReporter.ShowError(this, message);
            return false;
        }
        // The snapshot is taken only after a successful write, so a failed save still counts as
        // unsaved.
        this.savedDocument = null;
        this.savedDocument = this.document.Copy();
        this.currentPath = filePath;
        this.currentName = fileName;
        this.statusStrip.GetStatusLabel().Text = this.currentPath;
        return true;
    }

    /// <summary>
    /// Shows the work panel and hides the empty panel while stepping the progress bar. On an
    /// exception the panels are swapped back; the bar is hidden either way and the method always
    /// returns true.
    /// </summary>
    private bool ShowDocument()
    {
        ToolStripProgressBar progressBar = this.statusStrip.GetProgressBar();
        try
        {
            this.statusStrip.UpdateStatus();
            progressBar.Value = 0;
            // Nine increments follow (six, then one, then two), so Value ends exactly at Maximum
            // 9; one more step would throw ArgumentOutOfRangeException.
            progressBar.Maximum = 9;
            progressBar.Visible = true;
            this.statusStrip.GetStatusLabel().Text = this.currentPath;
            progressBar.Value = progressBar.Value + 1;
            progressBar.Value = progressBar.Value + 1;
            progressBar.Value = progressBar.Value + 1;
            progressBar.Value = progressBar.Value + 1;
            progressBar.Value = progressBar.Value + 1;
            progressBar.Value = progressBar.Value + 1;
            try
            {
                // SuspendLayout and ResumeLayout make the two visibility changes a single layout
                // pass.
                this.SuspendLayout();
                this.workPanel.Visible = true;
                this.emptyPanel.Visible = false;
            }
            finally
            {
                this.ResumeLayout();
            }
            progressBar.Value = progressBar.Value + 1;
            // DoEvents lets the progress bar and newly shown panel repaint between steps.
            Application.DoEvents();
            progressBar.Value = progressBar.Value + 1;
            Application.DoEvents();
            progressBar.Value = progressBar.Value + 1;          
        }
        catch
        {
            try
            {
                this.SuspendLayout();
                this.workPanel.Visible = false;
                this.emptyPanel.Visible = true;
            }
            finally
            {
                this.ResumeLayout();
            }
        }
        finally
        {
            progressBar.Visible = false;
        }
        return true;
    }

    /// <summary>
    /// Clears the document, snapshot, path, name, status text and view. NewDocument passes false so
    /// a visible work panel stays up instead of flashing the empty panel.
    /// </summary>
    private void ResetDocument(bool showEmptyPanel)
    {
        if ((showEmptyPanel == true))
        {
            this.workPanel.Visible = false;
            this.emptyPanel.Visible = true;
        }

        this.document = null;
        this.savedDocument = null;
        this.currentPath = string.Empty;
        this.currentName = string.Empty;
        this.statusStrip.GetStatusLabel().Text = string.Empty;
        this.mainView.ClearView();
    }

    /// <summary>
    /// A fresh schema with no path; ApplyDocument takes the snapshot, so no save prompt appears
    /// until the user edits something.
    /// </summary>
    private void NewDocument()
    {
        this.ResetDocument(false);
        this.document = SettingsSchema.CreateSchema();
        this.savedDocument = this.document.Copy();
        this.ApplyDocument();
    }

    /// <summary>
    /// Returns false only when the user cancels; Yes returns true with saveFirst set, and No
    /// returns true with saveFirst false so the changes are dropped. An invalid tracker check
    /// returns true without asking.
    /// </summary>
    private bool ConfirmSaveChanges(out bool saveFirst)
    {
        saveFirst = false;
        bool activated = false;
        bool valid = this.tracker.Check(out activated);
        if ((valid == false))
        {
            return true;
        }
        string message;
        if ((this.document != null && this.savedDocument != null))
        {
            // CollectDocument pulls view state into the document before the comparison, so unsaved
            // view edits count as changes.
            this.CollectDocument();
            if ((ErrorReporter.HasChanges(this.savedDocument, this.document) == true))
            {
                message = this.currentName;
                if ((message.Trim().Length == 0))
                {
                    string untitled = AppInfo.UntitledName;
                    message = string.Format(ResourceStrings.Get(1387399866), untitled);
                }

                DialogResult answer = ErrorReporter.AskSaveChanges(this, message);
                if ((DialogResult.Cancel == answer))
                {
                    return false;
                }
                if ((DialogResult.Yes == answer))
                {
                    saveFirst = true;
                    return true;
                }
            }
        }
        else
        {
            // With no document or snapshot, the prompt appears only while the work panel is
            // visible; with the empty panel showing, nothing is asked.
            if ((this.workPanel.Visible == true))
            {
                message = string.Format(ResourceStrings.Get(1387399765), AppInfo.AppTitle);
                DialogResult answer = ErrorReporter.AskSaveChanges(this, message);
                if ((DialogResult.Cancel == answer))
                {
                    return false;
                }
                if ((DialogResult.Yes == answer))
                {
                    saveFirst = true;
                    return true;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// Prompt, optional save, then a new document. A failed or cancelled save returns with the
    /// current document kept; an exception disables the save commands and is shown.
    /// </summary>
    private void NewMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            bool saveFirst = false;
            if ((this.ConfirmSaveChanges(out saveFirst) == false))
            {
                return;
            }

            if ((saveFirst == true) && (this.SaveDocument(false) == false))
            {
                return;
            }
            this.NewDocument();
            this.ShowDocument();
            this.EnableSaveCommands(true);

        }
        catch (System.Exception ex)
        {
            this.EnableSaveCommands(false);
            ErrorReporter.ShowError(this, ex);
     
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }
    /// <summary>
    /// Same flow as New, but a cancelled or failed open returns with the previous document still
    /// shown and commands unchanged.
    /// </summary>
    private void OpenMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            bool saveFirst = false;
            if ((this.ConfirmSaveChanges(out saveFirst) == false))
            {
                return;
            }

            if ((saveFirst == true) && (this.SaveDocument(false) == false))
            {
                return;
            }
            if ((this.OpenDocument() == false))
            {
                return;
            }
    
            this.ShowDocument();
            this.EnableSaveCommands(true);
        
        }
        catch (System.Exception ex)
        {
            this.EnableSaveCommands(false);
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
     
   
    }

    private void SaveMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            // CollectDocument must come first so edits in the view are in the DataSet;
            // SaveDocument reports its own failures and leaves the document unsaved on cancel.
            this.CollectDocument();
            this.SaveDocument();
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    
    
    }

    private void SaveAsMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            this.CollectDocument();
            // Same as Save, but true forces the save dialog even when the document has a path.
            this.SaveDocument(true);
        }
        catch (System.Exception ex)
        {
           
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    
    }

    private void RecentMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            // The recent list is reread each time, and the dialog's table is taken back even on
            // cancel, so changes made to the list in the dialog are kept.
            this.LoadRecentFiles();

            FileListDialog fileListDialog = new FileListDialog();
            fileListDialog.SetTable(this.recentFiles);
            DialogResult result = fileListDialog.ShowDialog(this);
            this.recentFiles = fileListDialog.GetTable();
            if ((DialogResult.Cancel == result))
            {
                fileListDialog.Dispose();
                return;
            }
            string selectedPath = fileListDialog.GetSelectedPath();
            fileListDialog.Dispose();

            bool saveFirst = false;
            if ((ConfirmSaveChanges(out saveFirst) == false))
            {
                return;
            }
            if ((saveFirst == true) && (SaveDocument(false) == false))
            {
                return;
            }
            // An empty selected path makes OpenDocument show the open dialog instead.
            if ((OpenDocument(selectedPath) == false))
            {
                return;
            }
  
            this.ShowDocument();
            this.EnableSaveCommands(true);
            
        }
        catch (System.Exception ex)
        {

            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
   
    }

    private void ExitMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            // Close raises FormClosing, which may cancel; nothing here checks whether the form
            // closed.
            this.Close();
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
            
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
   
    }

    private void PreviewMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            // The preview form is modeless and reused: a visible one is only brought forward,
            // otherwise it is shown again with its previous settings.
            if ((this.previewForm.Visible == true))
            {

                this.previewForm.Select();
                return;
             
            }
            this.previewForm.Show();
            
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
     
    }

    /// <summary>
    /// Edits the editor table in a modal dialog. OK replaces editorTable with the dialog's result,
    /// Cancel leaves it unchanged; the table is written to disk only when SaveColumnData runs at
    /// close.
    /// </summary>
    private void EditItemsMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            ItemEditorForm editorForm = new ItemEditorForm();
            try
            {
                editorForm.SetTable(this.editorTable);
                if ((DialogResult.Cancel == editorForm.ShowDialog(this)))
                {

                    return;
                }
                this.editorTable = editorForm.GetTable();
          
            }
            finally
            {
                editorForm.Dispose();
            }
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    private void PrintMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            this.ShowPrintOptions();
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
   
    }

    /// <summary>
    /// The wizard works on nodeTable as last set by ApplyDocument or CollectDocument. The output
    /// goes into a new folder under the chosen path, and the folder is opened afterwards only when
    /// files were written and the option was chosen.
    /// </summary>
    private void ExportMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            
            this.mainView.NodeTable();
            ImportWizard wizard = new ImportWizard();
            try
            {
                wizard.SetSourceTable(this.nodeTable);
                if ((DialogResult.Cancel == wizard.ShowDialog(this)))
                {
                    return;
                }

                ChildConfig config = wizard.GetSelectionMode();

                DataTable resultTable = wizard.GetResultTable();

                string selectedPath = wizard.GetSelectedPath();
                bool openFolder = wizard.GetOpenFolder();
                string baseFolder = selectedPath;
                // A trailing separator resource string is added only when missing, so a chosen
                // path with or without one gives the same base folder.
                if ((baseFolder.EndsWith(ResourceStrings.Get(1387433484)) == false))
                {
                    baseFolder = (baseFolder + ResourceStrings.Get(1387433484));
                }
            
                baseFolder = (baseFolder + ResourceStrings.Get(1387399796));
                string folder = baseFolder;
                int counter = 0;
                // Tries the base folder, then appends a resource separator and counter 1, 2 and so
                // on: if base and base plus counter 1 both exist, base plus counter 2 is created.
                // Each run therefore gets its own new folder.
                while (true)
                {
                    if (Directory.Exists(folder) == false)
                    {
                        Directory.CreateDirectory(folder);
                        break;
                    }
                    counter = counter + 1;
                    folder = (baseFolder + (ResourceStrings.Get(1387431264) + counter.ToString()));
                }
                bool written = GridRenderer.WriteReportFiles(folder, this.mainView.Title(), config, resultTable);
                if ((written == true))
                {
                    if ((openFolder == true))
                    {
                        ErrorReporter.OpenFolder(folder);
                    }
                }
            
            }
            finally
            {
                wizard.Dispose();
            }
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
     
    }

    /// <summary>
    /// Both wizard results can apply in one run: a confirmed choice selects a page by key with
    /// summary text, and the subtree option imports all selected keys into the view.
    /// </summary>
    private void ColumnsMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            this.mainView.NodeTable();

            ColumnPickerWizard wizard = new ColumnPickerWizard();
            try
            {
                wizard.SetSourceData(this.nodeTable);
                if ((DialogResult.Cancel == wizard.ShowDialog(this)))
                {
                    return;
                }
            
                bool confirmed = wizard.IsConfirmed();
                bool includeSubtree = wizard.IncludeSubtree();
                if ((confirmed == true))
                {
                    string selectedKey = wizard.GetSelectedKey();
                    string summaryText = wizard.GetSummaryText();
                    this.mainView.SelectPage(selectedKey, summaryText);
                }
                if ((includeSubtree == true))
                {
                    string[] selectedKeys = wizard.GetSelectedKeys();              
                    this.mainView.ImportPaths(selectedKeys);
                }
            }
            finally
            {
                wizard.Dispose();
            }
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
   
    }

    /// <summary>
    /// Creates a new preferences form each time and disposes it in finally, even after a cancel or
    /// error. Options are applied again only on OK. FormClosing also opens this when the column
    /// data write fails.
    /// </summary>
    private void PreferencesMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            if ((this.preferencesForm == null))
            {
                this.preferencesForm = new PreferencesForm();
            }
            this.preferencesForm.SetDataTable(this.optionsTable);
            if ((DialogResult.Cancel == this.preferencesForm.ShowDialog(this)))
            {
                return;
            }
            this.ApplyOptions();
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            if ((this.preferencesForm != null))
            {
                try
                {
                    this.preferencesForm.Dispose();
                }
                catch
                {
                }
                this.preferencesForm = null;
            }
            this.Cursor = Cursors.Default;
        }
        
    }

    /// <summary>
    /// The five window commands differ only in the arrangement passed to ArrangeWindow; errors from
    /// it are shown and the cursor always reset.
    /// </summary>
    private void LeftHalfMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            this.ArrangeWindow(WindowArrangement.LeftHalf);
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    private void RightHalfMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            this.ArrangeWindow(WindowArrangement.RightHalf);
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }

    }
    private void TopHalfMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            this.ArrangeWindow(WindowArrangement.TopHalf);
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    private void BottomHalfMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            this.ArrangeWindow(WindowArrangement.BottomHalf);
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    private void FullScreenMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            this.ArrangeWindow(WindowArrangement.FullScreen);
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Runs ShowHelp under a wait cursor and reports any exception from it.
    /// </summary>
    private void HelpContentsMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;
            this.ShowHelp();
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Unlike the other handlers this has no wait cursor or try block; ShowRegistration shows its
    /// own messages.
    /// </summary>
    private void RegisterMenuItem_Click(object sender, EventArgs e)
    {
        bool registered = this.ShowRegistration();
    }

    private void WebsiteMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            // Starts a process for a resource string; an exception from Process.Start is shown in
            // an error dialog.
            System.Diagnostics.Process.Start(ResourceStrings.Get(1387452432));
            
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    private void AboutMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            this.Cursor = Cursors.WaitCursor;

            // Shown modally, then disposed; an exception while showing skips the Dispose call.
            AboutDialog aboutDialog = new AboutDialog();
            aboutDialog.ShowDialog(this);
            aboutDialog.Dispose();
        }
        catch (System.Exception ex)
        {
            ErrorReporter.ShowError(this, ex);
        }
        finally
        {
            this.Cursor = Cursors.Default;
        }
    }

    /// <summary>
    /// Reads the info row inside a try, so a missing row or column leaves title and search text
    /// empty and node visibility false. It then loads the node table and these values into
    /// MainView, takes the snapshot and hands the document to the base class.
    /// </summary>
    private void ApplyDocument()
    {
        this.documentInfoTable = this.document.Tables[AppInfo.InfoTableName];
        string title = string.Empty;
        string searchText = string.Empty;
        bool nodeVisible = false;
        try
        {
            DataRow row = this.documentInfoTable.Rows[0];
            title = row[ResourceStrings.Get(1387450740)].ToString();
            searchText = row[ResourceStrings.Get(1387450723)].ToString();
            nodeVisible = Convert.ToBoolean(row[ResourceStrings.Get(1387450644)]);
        }
        catch
        {
        }
        this.nodeTable = this.document.Tables[AppInfo.NodeTableName];
        this.mainView.SetNodeTable(this.nodeTable);
        this.mainView.SetTitle(title);
        this.mainView.SetSearchText(searchText);
        this.mainView.SetNodeVisible(nodeVisible);
        this.savedDocument = this.document.Copy();
        this.SetDataSet(this.document);
    }

    /// <summary>
    /// Copies the node table and title, search text and visibility flag from MainView into the
    /// document's info row. It needs documentInfoTable from a prior ApplyDocument. The progress bar
    /// is reset and hidden in finally, even if a step throws.
    /// </summary>
    private bool CollectDocument()
    {
        try
        {
            this.statusStrip.GetProgressBar().Value = 0;
            this.statusStrip.GetProgressBar().Maximum = 8;
            this.statusStrip.GetProgressBar().Visible = true;
            // Maximum is 8 but only three steps run; each step is guarded so Value can't pass
            // Maximum.
            if ((this.statusStrip.GetProgressBar().Value < this.statusStrip.GetProgressBar().Maximum))
            {
                this.statusStrip.GetProgressBar().Value = (this.statusStrip.GetProgressBar().Value + 1);
            }
            DataRow row = this.documentInfoTable.Rows[0];
            this.nodeTable = this.mainView.NodeTable();
            string title = this.mainView.Title();
            string searchText = this.mainView.SearchText();
            bool nodeVisible = this.mainView.NodeVisible();
            row[ResourceStrings.Get(1387450740)] = title;
            row[ResourceStrings.Get(1387450723)] = searchText;
            row[ResourceStrings.Get(1387450644)] = nodeVisible;
            if ((this.statusStrip.GetProgressBar().Value < this.statusStrip.GetProgressBar().Maximum))
            {
                this.statusStrip.GetProgressBar().Value = (this.statusStrip.GetProgressBar().Value + 1);
            }
            if ((this.statusStrip.GetProgressBar().Value < this.statusStrip.GetProgressBar().Maximum))
            {
                this.statusStrip.GetProgressBar().Value = (this.statusStrip.GetProgressBar().Value + 1);
            }
            return true;
        }
        finally
        {
            this.statusStrip.GetProgressBar().Visible = false;
            this.statusStrip.GetProgressBar().Value = 0;
        }
    }

    /// <summary>
    /// Loads the tracker with six resource values and three keys, each key joined from eight
    /// KeyFragments parts. The tracker receives the AddValue and Set*Key calls in the interleaved
    /// order shown.
    /// </summary>
    private void InitializeTracker()
    {
        this.tracker = (new ChangeTracker());
        string firstValue = ResourceStrings.Get(1387399780);
        string[] firstParts = new string[8];
        firstParts[0] = KeyFragments.Alpha();
        firstParts[1] = KeyFragments.Juliet();
        firstParts[2] = KeyFragments.November();
        firstParts[3] = KeyFragments.Bravo();
        firstParts[4] = KeyFragments.Hotel();
        firstParts[5] = KeyFragments.Golf();
        firstParts[6] = KeyFragments.Papa();
        firstParts[7] = KeyFragments.India();
        string firstKey = string.Concat(firstParts);
        string[] thirdParts = new string[8];
        thirdParts[0] = KeyFragments.Charlie();
        thirdParts[1] = KeyFragments.Golf();
        thirdParts[2] = KeyFragments.Echo();
        thirdParts[3] = KeyFragments.Quebec();
        thirdParts[4] = KeyFragments.Mike();
        thirdParts[5] = KeyFragments.Bravo();
        thirdParts[6] = KeyFragments.Oscar();
        thirdParts[7] = KeyFragments.Delta();
        string thirdKey = string.Concat(thirdParts);
        string secondValue = ResourceStrings.Get(1387399732);
        string thirdValue = ResourceStrings.Get(1387399736);
        string fourthValue = ResourceStrings.Get(1387399720);
        string[] secondParts = new string[8];
        secondParts[0] = KeyFragments.Echo();
        secondParts[1] = KeyFragments.Foxtrot();
        secondParts[2] = KeyFragments.Mike();
        secondParts[3] = KeyFragments.Alpha();
        secondParts[4] = KeyFragments.November();
        secondParts[5] = KeyFragments.Lima();
        secondParts[6] = KeyFragments.Juliet();
        secondParts[7] = KeyFragments.Kilo();
        string secondKey = string.Concat(secondParts);
        string fifthValue = ResourceStrings.Get(1387399624);
        string sixthValue = ResourceStrings.Get(1387399672);
        this.tracker.AddValue(firstValue);
        this.tracker.SetFirstKey(firstKey);
        this.tracker.AddValue(sixthValue);
        this.tracker.AddValue(thirdValue);
        this.tracker.AddValue(secondValue);
        this.tracker.SetSecondKey(secondKey);
        this.tracker.AddValue(fifthValue);
        this.tracker.SetThirdKey(thirdKey);
        this.tracker.AddValue(fourthValue);
    }

    /// <summary>
    /// An already activated tracker gives a warning and true. Otherwise the options dialog works on
    /// the tracker; Cancel returns false, and OK applies and saves the key, and re-enables all
    /// commands and shows a report form when activation succeeded.
    /// </summary>
    private bool ShowRegistration()
    {
        bool activated = false;
        bool valid = this.tracker.Check(out activated);
        string message;
        if ((activated == true))
        {
            message = AppInfo.ActivatedMessage;
            ErrorReporter.ShowWarning(this, message);
            return true;
        }
        OptionsDialog optionsDialog = (new OptionsDialog());
        optionsDialog.SetTracker(this.tracker);
        if ((DialogResult.Cancel == optionsDialog.ShowDialog(this)))
        {
            return false;
        }
        optionsDialog.ApplyKey();
        optionsDialog.SaveState();
        optionsDialog.RefreshState();
        bool isActivated = this.tracker.IsActivated();
        if ((isActivated == true))
        {
            ReportForm reportForm = (new ReportForm());
            reportForm.Show(this);
            valid = true;
            this.EnableCommands(valid);
        }
        return true;
    }

    /// <summary>
    /// Runs on every enabled change of the save menu items and button; setting an item to the value
    /// it already has raises no event, so the nested disables from EnableCommands end once all are
    /// false.
    /// </summary>
    private void SaveCommand_EnabledChanged(object sender, EventArgs e)
    {
        this.CheckTracker();
    }

    /// <summary>
    /// Only turns commands off: a valid check leaves the current enabled states untouched.
    /// </summary>
    private void CheckTracker()
    {
        bool activated = false;
        bool valid = this.tracker.Check(out activated);
        if ((!valid))
        {
            this.EnableCommands(valid);
        }
    }

    /// <summary>
    /// Covers save, save as, preview, print, export, columns and edit items, as menu items and
    /// toolbar buttons; New, Open, Recent, Exit, Preferences, the window commands and the help menu
    /// are not touched.
    /// </summary>
    private void EnableCommands(bool enabled)
    {
        this.commandsEnabled = enabled;
        this.saveMenuItem.Enabled = enabled;
        this.saveAsMenuItem.Enabled = enabled;
        this.saveButton.Enabled = enabled;
        this.previewMenuItem.Enabled = enabled;
        this.printMenuItem.Enabled = enabled;
        this.exportMenuItem.Enabled = enabled;
        this.columnsMenuItem.Enabled = enabled;
        this.editItemsMenuItem.Enabled = enabled;
        this.previewButton.Enabled = enabled;
        this.printButton.Enabled = enabled;
        this.exportButton.Enabled = enabled;
        this.columnsButton.Enabled = enabled;
        this.editItemsButton.Enabled = enabled;
    }

    /// <summary>
    /// Uses the primary screen's working area. Halves use integer division: a width of 1365 gives
    /// two halves of 682, with the right half starting at 682. Positions are taken from the working
    /// area's origin, so a taskbar at the top or left is not covered.
    /// </summary>
    private void ArrangeWindow(WindowArrangement arrangement)
    {
        Rectangle area = Screen.PrimaryScreen.WorkingArea;
        int width = area.Width;
        int height = area.Height;
        int halfWidth = (width / 2);
        int halfHeight = (height / 2);
        Point location = new Point(0, 0);
        Size size = new Size(width, height);
        // FullScreen, and any other value, falls through all branches and keeps the full working
        // area at its origin.
        if ((arrangement == WindowArrangement.LeftHalf))
        {
            size = new Size(halfWidth, height);
        }
        else
        {
            if ((arrangement == WindowArrangement.RightHalf))
            {
                location = new Point(halfWidth, 0);
                size = new Size(halfWidth, height);
            }
            else
            {
                if ((arrangement == WindowArrangement.TopHalf))
                {
                    size = new Size(width, halfHeight);
                }
                else
                {
                    if ((arrangement == WindowArrangement.BottomHalf))
                    {
                        location = new Point(0, halfHeight);
                        size = new Size(width, halfHeight);
                    }
                }
            }
        }

        location.Offset(area.Location);
        this.Location = location;
        this.Size = size;
    }

    /// <summary>
    /// Reads row 0 of the base data table. A colour, font or style name the converters or
    /// Enum.Parse can't read throws to the caller. The mode text is compared with one resource
    /// value, and any other text gives Normal.
    /// </summary>
    private void ApplyOptions()
    {
        DataRow row = this.GetDataTable().Rows[0];
        bool showPreview = Convert.ToBoolean(row[SettingNames.ShowPreview]);
        bool landscape = Convert.ToBoolean(row[SettingNames.Landscape]);
        string colorText = Convert.ToString(row[SettingNames.TextColor]);
        string modeText = Convert.ToString(row[SettingNames.ShowMode]);
        ShowMode mode = ShowMode.Normal;
        if (ResourceStrings.Get(1387431147) == modeText)
        {
            mode = ShowMode.Compact;
        }
        string fontText = Convert.ToString(row[SettingNames.TextFont]);
        string nodeStyleText = Convert.ToString(row[SettingNames.NodeColorStyle]);
        string itemStyleText = Convert.ToString(row[SettingNames.ItemColorStyle]);
        string linkStyleText = Convert.ToString(row[SettingNames.LinkColorStyle]);
        string tagStyleText = Convert.ToString(row[SettingNames.TagColorStyle]);
        Convert.ToBoolean(row[SettingNames.ShowBlank]);
        ColorConverter colorConverter = new ColorConverter();
        Color textColor = (System.Drawing.Color)colorConverter.ConvertFromString(colorText);
        FontConverter fontConverter = new FontConverter();
        Font textFont = (System.Drawing.Font)fontConverter.ConvertFromString(fontText);
        CategoryColorStyle nodeStyle = (CategoryColorStyle)System.Enum.Parse(typeof(CategoryColorStyle), nodeStyleText);
        CategoryColorStyle itemStyle = (CategoryColorStyle)System.Enum.Parse(typeof(CategoryColorStyle), itemStyleText);
        CategoryColorStyle linkStyle = (CategoryColorStyle)System.Enum.Parse(typeof(CategoryColorStyle), linkStyleText);
        CategoryColorStyle tagStyle = (CategoryColorStyle)System.Enum.Parse(typeof(CategoryColorStyle), tagStyleText);
        // Only ever turns the start-up preview on; switching the option off here leaves an earlier
        // true in place until restart.
        if ((showPreview == true))
        {
            this.showPreviewOnStart = true;
        }
        this.previewForm.SetLandscape(landscape);
        this.previewForm.SetTextColor(textColor);
        this.previewForm.SetTextFont(textFont);
        this.mainView.SetViewMode(mode);
        this.mainView.SetViewFont(textFont);
        this.mainView.SetColorStyles(nodeStyle, itemStyle, linkStyle, tagStyle);
    }

    /// <summary>
    /// Builds a holder with one StringBuffer sized to PreviewForm.PageRows. The print dialog takes
    /// the preview's landscape flag, text colour and font, a white background and equal margins on
    /// all four sides, and is disposed by the using block.
    /// </summary>
    private void ShowPrintOptions()
    {
        BufferHolder holder = new BufferHolder();
        StringBuffer buffer = new StringBuffer();
        buffer.SetSize(PreviewForm.PageRows);
        holder.GetList().Add(buffer);

        bool proceed = true;
        if ((holder == null))
        {
            proceed = false;
        }
        if ((proceed == false))
        {
            return;
        }

        using (PrintOptionsDialog printDialog = new PrintOptionsDialog())
        {
            printDialog.SetLandscape(this.previewForm.GetLandscape());
            printDialog.SetTextColor(this.previewForm.GetTextColor());
            printDialog.SetBackColor(Color.White);
            printDialog.SetTextFont(this.previewForm.GetTextFont());
            printDialog.SetPages(holder.GetList());
            printDialog.SetMargins(new System.Drawing.Printing.Margins(AppInfo.PrintMargin, AppInfo.PrintMargin, AppInfo.PrintMargin, AppInfo.PrintMargin));
            printDialog.ShowDialog(this);
        }
    }

    /// <summary>
    /// Disposing the components container also disposes the image list, which was created with it.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if ((disposing && this.components != null))
        {
            this.components.Dispose();
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the menus, toolbar, status strip and work panel, gives the image list its keys and
    /// sets sizes, shortcuts and texts from resource strings. Docking and visibility are set
    /// afterwards by InitializeView.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = (new Container());
        ComponentResourceManager resources = (new ComponentResourceManager(typeof(MainForm)));
        this.imageList = (new ImageList(this.components));
        this.workPanel = (new ColoredPanel());
        this.mainView = (new MainView());
        this.statusStrip = (new MainStatusStrip());
        this.mainMenu = (new MenuStrip());
        this.fileMenu = (new ToolStripMenuItem());
        this.newMenuItem = (new ToolStripMenuItem());
        this.openMenuItem = (new ToolStripMenuItem());
        this.fileSeparator1 = (new ToolStripSeparator());
        this.saveMenuItem = (new ToolStripMenuItem());
        this.saveAsMenuItem = (new ToolStripMenuItem());
        this.fileSeparator2 = (new ToolStripSeparator());
        this.recentMenuItem = (new ToolStripMenuItem());
        this.fileSeparator3 = (new ToolStripSeparator());
        this.exitMenuItem = (new ToolStripMenuItem());
        this.toolStrip = (new ToolStrip());
        this.toolSeparator1 = (new ToolStripSeparator());
        this.newButton = (new ToolStripButton());
        this.openButton = (new ToolStripButton());
        this.toolSeparator2 = (new ToolStripSeparator());
        this.saveButton = (new ToolStripButton());
        this.toolSeparator3 = (new ToolStripSeparator());
        this.previewButton = (new ToolStripButton());
        this.toolSeparator4 = (new ToolStripSeparator());
        this.editItemsButton = (new ToolStripButton());
        this.toolSeparator5 = (new ToolStripSeparator());
        this.printButton = (new ToolStripButton());
        this.exportButton = (new ToolStripButton());
        this.columnsButton = (new ToolStripButton());
        this.viewMenu = (new ToolStripMenuItem());
        this.previewMenuItem = (new ToolStripMenuItem());

        this.toolsMenu = (new ToolStripMenuItem());
        this.editItemsMenuItem = (new ToolStripMenuItem());
        this.toolsSeparator1 = (new ToolStripSeparator());
        this.printMenuItem = (new ToolStripMenuItem());
        this.exportMenuItem = (new ToolStripMenuItem());
        this.columnsMenuItem = (new ToolStripMenuItem());
        this.toolsSeparator2 = (new ToolStripSeparator());
        this.preferencesMenuItem = (new ToolStripMenuItem());

        this.windowMenu = (new ToolStripMenuItem());
        this.leftHalfMenuItem = (new ToolStripMenuItem());
        this.rightHalfMenuItem = (new ToolStripMenuItem());
        this.topHalfMenuItem = (new ToolStripMenuItem());
        this.bottomHalfMenuItem = (new ToolStripMenuItem());
        this.fullScreenMenuItem = (new ToolStripMenuItem());

        this.helpMenu = (new ToolStripMenuItem());
        this.helpContentsMenuItem = (new ToolStripMenuItem());
        this.registerMenuItem = (new ToolStripMenuItem());
        this.websiteMenuItem = (new ToolStripMenuItem());

        this.aboutMenuItem = (new ToolStripMenuItem());

        this.workPanel.SuspendLayout();
        this.toolStrip.SuspendLayout();
        this.mainMenu.SuspendLayout();
        this.SuspendLayout();

        this.imageList.ImageStream = ((ImageListStreamer)(resources.GetObject(ResourceStrings.Get(1387432091))));
        this.imageList.TransparentColor = Color.Transparent;
        this.imageList.Images.SetKeyName(0, ResourceStrings.Get(1387432127));
        this.imageList.Images.SetKeyName(1, ResourceStrings.Get(1387459822));
        this.imageList.Images.SetKeyName(2, ResourceStrings.Get(1387431143));
        this.imageList.Images.SetKeyName(3, ResourceStrings.Get(1387446432));

        this.imageList.Images.SetKeyName(4, ResourceStrings.Get(1387431594));
        this.imageList.Images.SetKeyName(5, ResourceStrings.Get(1387459604));
        this.imageList.Images.SetKeyName(6, ResourceStrings.Get(1387459588));
        this.imageList.Images.SetKeyName(7, ResourceStrings.Get(1387459633));
        this.imageList.Images.SetKeyName(8, ResourceStrings.Get(1387459703));
        this.imageList.Images.SetKeyName(9, ResourceStrings.Get(1387459686));
        this.imageList.Images.SetKeyName(10, ResourceStrings.Get(1387445975));
        this.imageList.Images.SetKeyName(11, ResourceStrings.Get(1387433290));
        this.imageList.Images.SetKeyName(12, ResourceStrings.Get(1387430763));
        this.imageList.Images.SetKeyName(13, ResourceStrings.Get(1387432019));
        this.imageList.Images.SetKeyName(14, ResourceStrings.Get(1387399656));
        this.imageList.Images.SetKeyName(15, ResourceStrings.Get(1387399581));
        this.imageList.Images.SetKeyName(16, ResourceStrings.Get(1387430658));
        this.imageList.Images.SetKeyName(17, ResourceStrings.Get(1387430665));
        this.imageList.Images.SetKeyName(18, ResourceStrings.Get(1387459616));
        this.imageList.Images.SetKeyName(19, ResourceStrings.Get(1387399554));
        this.imageList.Images.SetKeyName(20, ResourceStrings.Get(1387399604));
        this.imageList.Images.SetKeyName(21, ResourceStrings.Get(1387399589));
        this.imageList.Images.SetKeyName(22, ResourceStrings.Get(1387459652));
        this.imageList.Images.SetKeyName(23, ResourceStrings.Get(1387436045));
        this.imageList.Images.SetKeyName(24, ResourceStrings.Get(1387445975));
        this.imageList.Images.SetKeyName(25, ResourceStrings.Get(1387442368));
        this.imageList.Images.SetKeyName(26, ResourceStrings.Get(1387459732));
        this.imageList.Images.SetKeyName(27, ResourceStrings.Get(1387433287));
        this.imageList.Images.SetKeyName(28, ResourceStrings.Get(1387459767));
        this.imageList.Images.SetKeyName(29, ResourceStrings.Get(1387459772));

        this.imageList.Images.SetKeyName(30, ResourceStrings.Get(1387459719));
        this.imageList.Images.SetKeyName(31, ResourceStrings.Get(1387459664));
        this.imageList.Images.SetKeyName(32, ResourceStrings.Get(1387459755));

        this.workPanel.SetPanelColor(Color.LightSlateGray);
        this.workPanel.Controls.Add(this.mainView);
        this.workPanel.Location = new Point(4, 56);
        this.workPanel.Name = ResourceStrings.Get(1387450501);
        this.workPanel.Size = new Size(780, 480);
        this.workPanel.TabIndex = 0;
        this.mainView.BackColor = Color.WhiteSmoke;
        this.mainView.Location = new Point(8, 8);
        this.mainView.Name = ResourceStrings.Get(1387399508);
        this.mainView.Size = new Size(744, 456);
        this.mainView.TabIndex = 4;
        this.statusStrip.Location = new Point(0, 543);
        this.statusStrip.Name = ResourceStrings.Get(1387399492);
        this.statusStrip.Size = new Size(792, 23);
        this.statusStrip.TabIndex = 3;

        //toolStrip: Barra degli strumenti

        this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
        this.toolStrip.Items.AddRange(new ToolStripItem[] {
            this.toolSeparator1,
            this.newButton,
            this.openButton,
            this.toolSeparator2,
            this.saveButton,
            this.toolSeparator3,
            this.previewButton,
            this.toolSeparator4,
            this.editItemsButton,
            this.toolSeparator5,
            this.printButton,
            this.exportButton,
            this.columnsButton});

        this.toolStrip.Location = new Point(0, 24);
        this.toolStrip.Name = ResourceStrings.Get(1387450028);
        this.toolStrip.RenderMode = ToolStripRenderMode.System;
        this.toolStrip.Size = new Size(792, 25);
        this.toolStrip.TabIndex = 2;
        this.toolStrip.Text = ResourceStrings.Get(1387431049);
        this.toolSeparator1.Name = ResourceStrings.Get(1387442728);
        this.toolSeparator1.Size = new Size(6, 25);
        this.newButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.newButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.Get(1387399546))));
        this.newButton.ImageTransparentColor = Color.Magenta;
        this.newButton.Name = ResourceStrings.Get(1387399446);
        this.newButton.Size = new Size(23, 22);
        this.newButton.Text = ResourceStrings.Get(1387399448);
        this.openButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.openButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.Get(1387453798))));
        this.openButton.ImageTransparentColor = Color.Magenta;
        this.openButton.Name = ResourceStrings.Get(1387453713);
        this.openButton.Size = new Size(23, 22);
        this.openButton.Text = ResourceStrings.Get(1387453698);
        this.toolSeparator2.Name = ResourceStrings.Get(1387442936);
        this.toolSeparator2.Size = new Size(6, 25);
        this.saveButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.saveButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.Get(1387399437))));
        this.saveButton.ImageTransparentColor = Color.Magenta;
        this.saveButton.Name = ResourceStrings.Get(1387399480);
        this.saveButton.Size = new Size(23, 22);
        this.saveButton.Text = ResourceStrings.Get(1387399465);
        this.toolSeparator3.Name = ResourceStrings.Get(1387430411);
        this.toolSeparator3.Size = new Size(6, 25);
        this.previewButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.previewButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.Get(1387399390))));
        this.previewButton.ImageTransparentColor = Color.Magenta;
        this.previewButton.Name = ResourceStrings.Get(1387399423);
        this.previewButton.Size = new Size(23, 22);
        this.previewButton.Text = ResourceStrings.Get(1387450112);
        this.toolSeparator4.Name = ResourceStrings.Get(1387454093);
        this.toolSeparator4.Size = new Size(6, 25);
        this.editItemsButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.editItemsButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.Get(1387399318))));
        this.editItemsButton.ImageTransparentColor = Color.Magenta;
        this.editItemsButton.Name = ResourceStrings.Get(1387399308);
        this.editItemsButton.Size = new Size(23, 22);
        this.editItemsButton.Text = ResourceStrings.Get(1387450591);
        this.toolSeparator5.Name = ResourceStrings.Get(1387453584);
        this.toolSeparator5.Size = new Size(6, 25);
        this.printButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.printButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.Get(1387399352))));
        this.printButton.ImageTransparentColor = Color.Magenta;
        this.printButton.Name = ResourceStrings.Get(1387399256);
        this.printButton.Size = new Size(23, 22);
        this.printButton.Text = ResourceStrings.Get(1387399294);
        this.exportButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.exportButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.Get(1387399275))));
        this.exportButton.ImageTransparentColor = Color.Magenta;
        this.exportButton.Name = ResourceStrings.Get(1387399168);
        this.exportButton.Size = new Size(23, 22);
        this.exportButton.Text = ResourceStrings.Get(1387399227);
        this.columnsButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
        this.columnsButton.Image = ((System.Drawing.Image)(resources.GetObject(ResourceStrings.Get(1387401174))));
        this.columnsButton.ImageTransparentColor = Color.Magenta;
        this.columnsButton.Name = ResourceStrings.Get(1387401160);
        this.columnsButton.Size = new Size(23, 22);
        this.columnsButton.Text = ResourceStrings.Get(1387401184);
        this.mainMenu.Items.AddRange(new ToolStripItem[] {
            this.fileMenu,
            this.viewMenu,
            this.toolsMenu,
            this.windowMenu,
            this.helpMenu});
        this.mainMenu.Location = new Point(0, 0);
        this.mainMenu.Name = ResourceStrings.Get(1387401113);
        this.mainMenu.RenderMode = ToolStripRenderMode.System;
        this.mainMenu.Size = new Size(792, 24);
        this.mainMenu.TabIndex = 1;
        this.mainMenu.Text = ResourceStrings.Get(1387401097);
        this.fileMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.newMenuItem,
            this.openMenuItem,
            this.fileSeparator1,
            this.saveMenuItem,
            this.saveAsMenuItem,
            this.fileSeparator2,
            this.recentMenuItem,
            this.fileSeparator3,
            this.exitMenuItem});
        this.fileMenu.Name = ResourceStrings.Get(1387401144);
        this.fileMenu.Size = new Size(66, 20);
        this.fileMenu.Text = ResourceStrings.Get(1387401129);
        this.newMenuItem.Name = ResourceStrings.Get(1387401026);
        this.newMenuItem.Size = new Size(256, 22);
        this.newMenuItem.Text = ResourceStrings.Get(1387401076);
        this.openMenuItem.Name = ResourceStrings.Get(1387453615);
        this.openMenuItem.ShortcutKeys = Keys.O | Keys.Control;
        this.openMenuItem.Size = new Size(256, 22);
        this.openMenuItem.Text = ResourceStrings.Get(1387401069);
        this.fileSeparator1.Name = ResourceStrings.Get(1387400964);
        this.fileSeparator1.Size = new Size(253, 6);
        this.saveMenuItem.Name = ResourceStrings.Get(1387400998);
        this.saveMenuItem.ShortcutKeys = Keys.S | Keys.Control;
        this.saveMenuItem.Size = new Size(256, 22);
        this.saveMenuItem.Text = ResourceStrings.Get(1387400919);
        this.saveAsMenuItem.Name = ResourceStrings.Get(1387400900);
        this.saveAsMenuItem.ShortcutKeys = Keys.S | Keys.Shift | Keys.Control;
        this.saveAsMenuItem.Size = new Size(256, 22);
        this.saveAsMenuItem.Text = ResourceStrings.Get(1387400947);
        this.fileSeparator2.Name = ResourceStrings.Get(1387400862);
        this.fileSeparator2.Size = new Size(253, 6);
        this.recentMenuItem.Name = ResourceStrings.Get(1387400880);
        this.recentMenuItem.ShortcutKeys = Keys.B | Keys.Shift | Keys.Control;
        this.recentMenuItem.Size = new Size(256, 22);
        this.recentMenuItem.Text = ResourceStrings.Get(1387400875);
        this.fileSeparator3.Name = ResourceStrings.Get(1387400818);
        this.fileSeparator3.Size = new Size(253, 6);
        this.exitMenuItem.Name = ResourceStrings.Get(1387400809);
        this.exitMenuItem.ShortcutKeys = Keys.F4 | Keys.Alt;
        this.exitMenuItem.Size = new Size(256, 22);
        this.exitMenuItem.Text = ResourceStrings.Get(1387400730);
        this.viewMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.previewMenuItem});
        this.viewMenu.Name = ResourceStrings.Get(1387400759);
        this.viewMenu.Size = new Size(57, 20);
        this.viewMenu.Text = ResourceStrings.Get(1387400760);
        this.previewMenuItem.Name = ResourceStrings.Get(1387400661);
        this.previewMenuItem.Size = new Size(170, 22);
        this.previewMenuItem.Text = ResourceStrings.Get(1387400652);
        this.toolsMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.editItemsMenuItem,
            this.toolsSeparator1,
            this.printMenuItem,
            this.exportMenuItem,
            this.columnsMenuItem,
            this.toolsSeparator2,
            this.preferencesMenuItem});
        this.toolsMenu.Name = ResourceStrings.Get(1387400599);
        this.toolsMenu.Size = new Size(61, 20);
        this.toolsMenu.Text = ResourceStrings.Get(1387400600);
        this.editItemsMenuItem.Name = ResourceStrings.Get(1387400627);
        this.editItemsMenuItem.Size = new Size(167, 22);
        this.editItemsMenuItem.Text = ResourceStrings.Get(1387400623);
        this.toolsSeparator1.Name = ResourceStrings.Get(1387430287);
        this.toolsSeparator1.Size = new Size(164, 6);
        this.printMenuItem.Name = ResourceStrings.Get(1387400526);
        this.printMenuItem.Size = new Size(167, 22);
        this.printMenuItem.Text = ResourceStrings.Get(1387400548);
        this.exportMenuItem.Name = ResourceStrings.Get(1387400451);
        this.exportMenuItem.Size = new Size(167, 22);
        this.exportMenuItem.Text = ResourceStrings.Get(1387400510);
        this.columnsMenuItem.Name = ResourceStrings.Get(1387400411);
        this.columnsMenuItem.Size = new Size(167, 22);
        this.columnsMenuItem.Text = ResourceStrings.Get(1387400435);
        this.toolsSeparator2.Name = ResourceStrings.Get(1387400350);
        this.toolsSeparator2.Size = new Size(164, 6);
        this.preferencesMenuItem.Name = ResourceStrings.Get(1387400378);
        this.preferencesMenuItem.Size = new Size(167, 22);
        this.preferencesMenuItem.Text = ResourceStrings.Get(1387400361);
        this.windowMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.leftHalfMenuItem,
            this.rightHalfMenuItem,
            this.topHalfMenuItem,
            this.bottomHalfMenuItem,
            this.fullScreenMenuItem});
        this.windowMenu.Name = ResourceStrings.Get(1387400266);
        this.windowMenu.Size = new Size(77, 20);
        this.windowMenu.Text = ResourceStrings.Get(1387400313);
        this.leftHalfMenuItem.Name = ResourceStrings.Get(1387400208);
        this.leftHalfMenuItem.Size = new Size(159, 22);
        this.leftHalfMenuItem.Text = ResourceStrings.Get(1387400203);
        this.rightHalfMenuItem.Name = ResourceStrings.Get(1387400224);
        this.rightHalfMenuItem.Size = new Size(159, 22);
        this.rightHalfMenuItem.Text = ResourceStrings.Get(1387398106);
        this.topHalfMenuItem.Name = ResourceStrings.Get(1387398143);
        this.topHalfMenuItem.Size = new Size(159, 22);
        this.topHalfMenuItem.Text = ResourceStrings.Get(1387398123);
        this.bottomHalfMenuItem.Name = ResourceStrings.Get(1387398016);
        this.bottomHalfMenuItem.Size = new Size(159, 22);
        this.bottomHalfMenuItem.Text = ResourceStrings.Get(1387398073);
        this.fullScreenMenuItem.Name = ResourceStrings.Get(1387397982);
        this.fullScreenMenuItem.Size = new Size(159, 22);
        this.fullScreenMenuItem.Text = ResourceStrings.Get(1387397961);
        this.helpMenu.DropDownItems.AddRange(new ToolStripItem[] {
            this.helpContentsMenuItem,
            this.registerMenuItem,
            this.websiteMenuItem,
            this.aboutMenuItem});
            
        this.helpMenu.Name = ResourceStrings.Get(1387397996);
        this.helpMenu.Size = new Size(62, 20);
        this.helpMenu.Text = ResourceStrings.Get(1387397917);
        this.helpContentsMenuItem.Name = ResourceStrings.Get(1387397896);
        this.helpContentsMenuItem.Size = new Size(189, 22);
        this.helpContentsMenuItem.Text = ResourceStrings.Get(1387397925);
        this.registerMenuItem.Name = ResourceStrings.Get(1387397838);
        this.registerMenuItem.Size = (new Size((int)189, (int)22));
        this.registerMenuItem.Text = ResourceStrings.Get(1387397884);
        this.websiteMenuItem.Name = ResourceStrings.Get(1387397785);
        this.websiteMenuItem.Size = new Size(189, 22);
        this.websiteMenuItem.Text = ResourceStrings.Get(1387397768);
        this.aboutMenuItem.Name = ResourceStrings.Get(1387397719);
        this.aboutMenuItem.Size = new Size(189, 22);
        this.aboutMenuItem.Text = ResourceStrings.Get(1387397700);

        this.AutoScaleDimensions = new SizeF(6f, 12f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.ClientSize = new Size(792, 566);
        this.Controls.Add(this.workPanel);
        this.Controls.Add(this.statusStrip);
        this.Controls.Add(this.toolStrip);
        this.Controls.Add(this.mainMenu);
        HelpManager.SetHelpNavigator(this, HelpNavigator.TableOfContents);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(ResourceStrings.Get(1387438024))));
        this.MainMenuStrip = this.mainMenu;
        this.Name = ResourceStrings.Get(1387397729);
        HelpManager.SetShowHelp(this, true);
        this.Text = string.Empty;
        this.workPanel.ResumeLayout(false);
        this.toolStrip.ResumeLayout(false);
        this.toolStrip.PerformLayout();
        this.mainMenu.ResumeLayout(false);
        this.mainMenu.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

}
