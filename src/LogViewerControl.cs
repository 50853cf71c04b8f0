/*
 * Shows a live build log in a DevExpress grid, with nested detail views under each message, a help
 * browser and a hierarchy tree for the focused message, a build-status header, and actions to
 * save, copy, group and expand messages. The constructor builds the layout and prepares the main
 * view, but nothing is bound until InitializeControl supplies a LogMessageHandler, whose
 * LogMessages list becomes the grid's data source. After that, list additions drive auto-scroll
 * and auto-expansion, focus changes refresh the side panels, and StartingBuild, FinishedBuild and
 * Clear update the header through the shared Building flag. Saving goes through ExportLog, which
 * writes either XML with a stylesheet instruction or the handler's plain-text form; SaveZipLog
 * bundles both with the installer build log and the stylesheet. NextGroupIndex is shared by the
 * grouping actions and the context menu, which uses it to decide which grouping items to show.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Card;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;


namespace DeploymentUtilityUtil
{
    /// <summary>
    /// User control that owns every grid, tree and menu below; the designer section near the end
    /// creates them, and the event handlers in between are wired to them either there or in
    /// PrepareView.
    /// </summary>
    public class LogViewerControl : UserControl
    {
        /// <summary>
        /// Multiplier on the indicator image width, added to the measured row-number text in
        /// RowCountChanged; with a 14.2 px text and a 16 px image the indicator becomes 15 + 32 =
        /// 47 px wide.
        /// </summary>
        private const int ROW_INDICATOR_PADDING_WIDTH = 2;
        /// <summary>
        /// Written only for left-button presses, read by LogMessagesView_ShowingEditor, and reset
        /// to 0 once an editor is allowed to open.
        /// </summary>
        private int clickCount; // for GridView, automatically shows editor if you click twice on a cell - so bypass that

        /// <summary>
        /// Set true at the end of InitializeControl; RowCountChanged ignores events until then.
        /// </summary>
        private bool Initialized { get; set; }

        private Localizer MyLocalizer { get; set; }
        /// <summary>
        /// Source of the LogMessages list bound to the grid; the sort and group handlers index into
        /// this same list by list source index, so it must stay the grid's data source.
        /// </summary>
        private LogMessageHandler MyLogMessageHandler { get; set; }
        /// <summary>
        /// Created empty in InitializeControl.
        /// </summary>
        private Dictionary<string, SystemInformationLogMessage> SummaryInformation { get; set; }
        /// <summary>
        /// Path of the installer build log that SaveZipLog copies into the zip; File.Copy needs it
        /// to name an existing file.
        /// </summary>
        private string MDFLogPath { get; set; }
        /// <summary>
        /// Cached bold version of the message column font, rebuilt in RowCellStyle only when the
        /// base font's name or size changes, and released in Dispose.
        /// </summary>
        private Font BoldMessageFont { get; set; }
        /// <summary>
        /// Passes straight through to the read-only status text box; FinishedBuild empties it, and
        /// so does Clear when no build is running.
        /// </summary>
        public string BuildStatus
        {
            get
            {
                return this.txtBuildStatus.Text;
            }
            set
            {
                this.txtBuildStatus.Text = value;
            }
        }
        /// <summary>
        /// True between StartingBuild and FinishedBuild; while set, Clear empties the log but
        /// leaves the header showing the running build.
        /// </summary>
        private bool Building { get; set; }

        #region Events

        /// <summary>
        /// Raised at the end of Clear, after the handler has emptied its messages, whether or not a
        /// build is running.
        /// </summary>
        public event LogViewerPanel.LogClearedEventHandler LogCleared;
        /// <summary>
        /// Raised by FireGoToFilesView with the chosen path.
        /// </summary>
        public event LogViewerPanel.GoToFilesViewEventHandler GoToFilesViewClicked;

        #endregion

        /// <summary>
        /// Starts true; the focus handler sets it true only when the focused row is the last
        /// message in the source list, so selecting an earlier row stops auto-scrolling until the
        /// user returns to the newest one.
        /// </summary>
        private bool ScrollToBottom { get; set; }


        /// <summary>
        /// URL last loaded by the help browser, recorded on Navigated; compared before navigating
        /// so moving between messages that share a help topic does not reload the page.
        /// </summary>
        private string CurrentHelpLocation { get; set; }

        /// <summary>
        /// Resolved again on each read under the TestStand public folder; used as the href of
        /// exported XML when the stylesheet is not placed next to the file, and as the stylesheet
        /// file added to the zip.
        /// </summary>
        private string StyleSheetAbsolutePath
        {
            get
            {
                string root = DeploymentUtilityHelper.MyEngine.GetTestStandPath(NationalInstruments.TestStand.Interop.API.TestStandPaths.TestStandPath_TestStandPublic);

                return Path.Combine(root, "Stylesheets", "TSDU", "TSDULogViewer.xsl");
            }
        }

        #region Initialization
        /// <summary>
        /// Returns all of the data views in the Log Viewer
        /// </summary>
        /// <returns>
        /// An IEnumerable<BaseView> with every different type of data that can be exposed via the log viewer
        /// </returns>
        public IEnumerable<BaseView> GetAllViews()
        {
            // The main view comes first, followed by each level's template view; these are the
            // templates defined in the designer, not the per-row detail instances the grid creates
            // when a row is expanded.
            yield return LogMessagesView;

            foreach (GridLevelNode node in this.mLogViewerControl.LevelTree.Nodes)
            {
                yield return node.LevelTemplate;
            }
        }

        /// <summary>
        /// Prepares views for use in the log viewer
        /// </summary>
        /// <param name="view">
        /// The view to prepare
        /// </param>
        /// <remarks>
        /// As a view is created this method will setup a default set of options for it 
        /// such as: making columns in column views read-only.
        /// </remarks>
        public void PrepareView(BaseView view)
        {
            // Every column of any column view, grid or card, is made read-only.
            if (view is ColumnView)
            {
                foreach (GridColumn column in ((ColumnView)view).Columns)
                {
                    column.OptionsColumn.ReadOnly = true;
                }
            }

            // PrepareView runs for the main view from the constructor and for each view the grid
            // reports through ViewRegistered, so every grid view gets the same popup menu,
            // double-click editor rule, master-row captions and expand-button hiding.
            if (view is GridView)
            {
                GridView gridView = ((GridView)view);

                // All changes specific to the GridView need to be set here

                gridView.PopupMenuShowing += LogMessagesView_PopupMenuShowing;
                gridView.MouseDown += this.LogMessagesView_MouseDown;
                gridView.ShowingEditor += this.LogMessagesView_ShowingEditor;
                gridView.ShownEditor += this.gridView_ShownEditor;
                gridView.MasterRowExpanded += LogMessagesView_MasterRowExpanded;
                gridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(LogMessagesView_CustomDrawCell);

                // Together with the click counter, MouseUp mode means an editor is considered only
                // after the button is released, and ShowingEditor then allows it only on a double
                // click.
                gridView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseUp;
                gridView.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
                gridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
                gridView.OptionsBehavior.AutoPopulateColumns = false;

                gridView.OptionsCustomization.AllowQuickHideColumns = false;
                gridView.OptionsCustomization.AllowGroup = false;

                gridView.OptionsView.ShowGroupPanel = false;
                gridView.OptionsView.RowAutoHeight = true;

                // Only the main view keeps the designer's row-numbering indicator handler; every
                // other grid view gets a handler that merely clears the indicator image.
                if (gridView.Name != "LogMessagesView")
                {
                    gridView.CustomDrawRowIndicator += this.gridView_CustomDrawRowIndicator; // icons come with the group views. For the list views
                    // we are just using the indicator to show the row number

                    // all of the secondary views on the log display have a special background color to
                    // distinguish them from the main log.
                    gridView.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(255, 255, 235);
                    gridView.Appearance.Row.Options.UseBackColor = true;
                }
            }

            // Card views get automatic field heights and no horizontal scroll bar.
            if (view is CardView)
            {
                CardView cardView = ((CardView)view);

                // All CardView changes should go here.

                cardView.OptionsBehavior.FieldAutoHeight = true;
                cardView.OptionsView.ShowHorzScrollBar = false;
            }
        }
        #endregion
        #region Construction
        /// <summary>
        /// Creates a new LogViewerControl and a default set of views for the Log Messages View
        /// </summary>
        public LogViewerControl()
        {
            // InitializeComponent must run first because it creates the grid and its MainView that
            // PrepareView configures.
            InitializeComponent();
            PrepareView(this.mLogViewerControl.MainView);
        }

        /// <summary>
        /// Initializes the LogViewerControl to work with a LogMessageHandler
        /// </summary>
        /// <param name="logMessageHandler">
        /// Message handler to attach to the LogViewerControl
        /// </param>
        internal void InitializeControl(LogMessageHandler logMessageHandler, string mdfLogPath)
        {
            // Must be called once before messages arrive; until then the grid shows the designer's
            // empty binding source and RowCountChanged does nothing.
            MyLogMessageHandler = logMessageHandler;
            MDFLogPath = mdfLogPath;

            MyLocalizer = new Localizer();
            // Only the context menu is localized here; grid captions and the save drop-down are
            // handled separately by Localize.
            MyLocalizer.LocalizeContextMenu(contextMenu, DeploymentUtilityHelper.DEFAULT_TRANSLATE_CATEGORY);

            // Translate receives "-" as its argument, so the start and end labels show a dash
            // until a build starts.
            lblStartTime.Text = DeploymentUtilityHelper.Translate("BUILD_START_TIME",
                "-");
            lblEndTime.Text = DeploymentUtilityHelper.Translate("BUILD_END_TIME",
                "-");

            ScrollToBottom = true;
            SummaryInformation = new Dictionary<string, SystemInformationLogMessage>();

            //For nested column logic
            this.mLogViewerControl.MainView.DataController.AllowIEnumerableDetails = true;

            // Replaces the designer's binding source with the handler's live list, so every add or
            // clear on that list shows up in the grid.
            this.mLogViewerControl.DataSource = MyLogMessageHandler.LogMessages;
            // Subscribed after binding so the handler's view lookups find rows the grid already
            // knows about.
            MyLogMessageHandler.LogMessages.ListChanged += LogMessages_ListChanged;

            this.picBuildResult.Image = TSDUImages.BuildNotStarted;
            // Set last, so RowCountChanged starts sizing the indicator only once binding is
            // complete.
            this.Initialized = true;
        }

        /// <summary>
        /// Only item additions are handled; removals, resets and item changes are left to the
        /// grid's own binding.
        /// </summary>
        private void LogMessages_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemAdded)
            {
                if (ScrollToBottom)
                {
                    // DataRowCount - 1 is the last data row handle in the view, so the grid
                    // follows new messages only while ScrollToBottom is set.
                    LogMessagesView.MakeRowVisible(LogMessagesView.DataRowCount - 1, false);
                }

                // The list index from the event is used both to read the new message and, below,
                // to find its row handle.
                LogMessage newMessage = MyLogMessageHandler.LogMessages[e.NewIndex];
                // Messages of type ImageCompleteLogMessage open their detail rows automatically,
                // inside an AutoUpdater scope on the view; a null entry in the list shows the
                // generic unexpected-error dialog instead.
                if (newMessage != null && newMessage is ImageCompleteLogMessage)
                {
                    using (new AutoUpdater(LogMessagesView))
                    {
                        int rowHandle = LogMessagesView.GetRowHandle(e.NewIndex);
                        LogMessagesView.SetMasterRowExpanded(rowHandle, true);
                    }
                }
                else if (newMessage == null)
                {
                    DeploymentUtilityHelper.ShowErrorDialog(this, "ERR_UNEXPECTED_ERROR");
                }
            }
        }

        /// <summary>
        /// Localizes the LogViewer (Control Only - not the context menu).
        /// </summary>
        /// <param name="category">
        /// Category to use for localization
        /// </param>
        public void Localize(string category)
        {
            // Each view in the grid's collection is cast to ColumnView and its captions localized,
            // followed by the save drop-down.
            foreach (ColumnView view in this.mLogViewerControl.ViewCollection)
            {
                this.LocalizeView(category, view);
            }

            this.LocalizeDropDownMenu(category, this.popupSave);
        }

        /// <summary>
        /// Each caption is used as the resource key, so designer keys such as "SAVE_LOG" are
        /// replaced; when the lookup reports failure the caption is left as it was, which also
        /// means a second call leaves already translated captions alone.
        /// </summary>
        private void LocalizeDropDownMenu(string category, PopupMenu menu)
        {
            foreach (LinkPersistInfo link in menu.LinksPersistInfo)
            {
                object success;
                string str = DeploymentUtilityHelper.MyEngine.GetResourceString(category, link.Item.Caption, "", out success);

                // The engine reports success through an out object, which is unboxed to bool here.
                if ((bool)success)
                {
                    link.Item.Caption = str;
                }
            }
        }

        /// <summary>
        /// Same key-and-replace rule as the drop-down menu, applied to column captions; a caption
        /// like "COLUMN_TIME" becomes its translated text only when the lookup succeeds.
        /// </summary>
        private void LocalizeView(string category, ColumnView view)
        {
            foreach (GridColumn column in view.Columns)
            {
                object success;
                string str = DeploymentUtilityHelper.MyEngine.GetResourceString(category, column.Caption, "", out success);

                if ((bool)success)
                {
                    column.Caption = str;
                }
            }
        }
        #endregion

        #region Details View
        /// <summary>
        /// A null node hides the hierarchy panel and leaves only the help panel; a non-null node
        /// shows both panels and expands the whole tree.
        /// </summary>
        private void SetTreeData(MessageTreeNode node)
        {
            this.treeDetails.DataSource = node;
            this.splitAdditionalInformation.PanelVisibility = node != null ? SplitPanelVisibility.Both : SplitPanelVisibility.Panel1;

            if (node != null)
            {
                treeDetails.ExpandAll();
            }
        }

        /// <summary>
        /// Refreshes the side panels for the newly focused message and recomputes ScrollToBottom.
        /// </summary>
        private void LogMessagesView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Returns early once the shared helper is disposed or the engine is gone, since the
            // help path below needs the engine.
            if (DeploymentUtilityHelper.Disposed
                || DeploymentUtilityHelper.MyEngine == null)
            {
                return;
            }

            // Group rows have negative handles, so both they and the invalid handle clear the
            // hierarchy tree instead of showing a message.
            if (e.FocusedRowHandle != GridControl.InvalidRowHandle
                && e.FocusedRowHandle >= 0)
            {
                // Update the bottom right information
                LogMessage focusedMessage = LogMessagesView.GetRow(e.FocusedRowHandle) as LogMessage;

                if (focusedMessage != null)
                {
                    SetTreeData(focusedMessage.MessageTreeHead);

                    // The help page is updated only once the Help code-to-topic map is ready;
                    // otherwise the browser keeps its current page.
                    if (Help.Initialized)
                    {
                        string helpPath = Path.Combine(DeploymentUtilityHelper.MyEngine.GetTestStandPath(NationalInstruments.TestStand.Interop.API.TestStandPaths.TestStandPath_TestStand), "Doc", "Help", "TSErrors.chm");

                        string topicPath = string.Empty;
                        // Codes missing from the map fall back to the general reference topic.
                        if (Help.MessageCodeToTopicName.ContainsKey(focusedMessage.Code))
                        {
                            topicPath = Help.MessageCodeToTopicName[focusedMessage.Code];
                        }
                        else
                        {
                            topicPath = @"::/RefTopics/General.html";
                        }

                        // For example, the general topic yields "mk:@MSITStore:" + the path of
                        // TSErrors.chm + "::/RefTopics/General.html".
                        string fullPath = "mk:@MSITStore:" + helpPath + topicPath;

                        if (fullPath != CurrentHelpLocation)
                        {
                            this.webBrowserHelp.Navigate(fullPath);
                        }
                    }

                    // The focused row handle is turned into a source list index so the check works
                    // whatever sorting or grouping is applied.
                    int focusedSourceRow = LogMessagesView.ViewRowHandleToDataSourceIndex(e.FocusedRowHandle);
                    ScrollToBottom = focusedSourceRow == MyLogMessageHandler.LogMessages.Count - 1;
                }
                else
                {
                    SetTreeData(null);
                }
            }
            else
            {
                SetTreeData(null);
            }
        }

        /// <summary>
        /// Builds tooltips for three cases: the severity icon in the main view, cells of nested
        /// detail views, and cells of the hierarchy tree.
        /// </summary>
        private void toolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl == this.mLogViewerControl)
            {
                // Get the view at the current mouse positon 
                GridView view = this.mLogViewerControl.GetViewAt(e.ControlMousePosition) as GridView;

                if (view == null)
                {
                    return;
                }

                // Get the view's element information that resides at the current position 
                GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);

                //Display a hint for a row indicator
                if (hitInfo.HitTest == GridHitTest.RowCell)
                {
                    GridView parentView = view.ParentView as GridView;
                    // A view without a parent grid is the top-level message list.
                    if (parentView == null)
                    {
                        if (hitInfo.Column == colSeverityIcon)
                        {
                            // The tooltip is the severity text of the hovered message, shown only
                            // when it is non-empty.
                            LogMessage row = view.GetRow(hitInfo.RowHandle) as LogMessage;
                            if (row != null && IsValidToolTip(row.SeverityString))
                            {
                                e.Info = new ToolTipControlInfo(
                                    new CellToolTipInfo(hitInfo.RowHandle, hitInfo.Column, view.GetRow(hitInfo.RowHandle)), row.SeverityString);
                            }
                        }
                    }
                    else
                    {
                        // In a detail view, the master row must implement IRelationData to supply
                        // tooltips; otherwise none is shown.
                        IRelationData dataSource = view.SourceRow as IRelationData;
                        if (dataSource == null)
                        {
                            return;
                        }

                        // The relation index, source row index and absolute column index locate
                        // the hovered child cell for GetChildToolTip.
                        int relationIndex = parentView.GetVisibleDetailRelationIndex(view.SourceRowHandle);
                        int rowHandle = view.GetDataSourceRowIndex(hitInfo.RowHandle);
                        int columnHandle = hitInfo.Column.AbsoluteIndex;
                        string toolTip = dataSource.GetChildToolTip(relationIndex, rowHandle, columnHandle);

                        if (IsValidToolTip(toolTip))
                        {
                            e.Info = new ToolTipControlInfo(
                                new CellToolTipInfo(hitInfo.RowHandle, hitInfo.Column, view.GetRow(hitInfo.RowHandle)), toolTip);
                        }
                    }
                }
            }
            else if (e.SelectedControl == this.treeDetails)
            {
                // In the tree, only data cells get a tooltip, taken from the node's tooltip value.
                TreeListHitInfo hitInfo = ((TreeList)e.SelectedControl).CalcHitInfo(e.ControlMousePosition);
                if (hitInfo.HitInfoType == HitInfoType.Cell)
                {
                    MessageTreeNode row = this.treeDetails.GetDataRecordByNode(hitInfo.Node) as MessageTreeNode;
                    if (row != null)
                    {
                        e.Info = new ToolTipControlInfo(row, row.NodeTooltipValue);
                    }
                }
            }
            return;
        }

        /// <summary>
        /// True for any string other than null or "".
        /// </summary>
        private bool IsValidToolTip(string toolTip)
        {
            return toolTip != null && toolTip != string.Empty;
        }
        #endregion

       #region Context Menu

        /// <summary>
        /// Replaces the grid's built-in menu with this control's context menu, rebuilding the go-to
        /// items from the row under the mouse and showing or hiding entries to match the current
        /// grouping.
        /// </summary>
        private void LogMessagesView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            IEnumerable<LocationPath> paths;
            // The row is read from the grid's focused view using the hit row handle.
            object row = this.mLogViewerControl.FocusedView.GetRow(e.HitInfo.RowHandle);
            // Rows implementing ILocationContainer supply their own paths; any other non-null row
            // becomes a single path from its ToString(); no row gives an empty list and so no
            // go-to entries.
            if (row is ILocationContainer)
            {
                paths = ((ILocationContainer)row).LocationPaths;
            }
            else if (row != null)
            {
                paths = new List<LocationPath>() {new LocationPath(row.ToString())};
            }
            else
            {
                paths = new List<LocationPath>();
            }

            // A new LocationsHelper is built for each menu opening, bound to this control.
            LocationsHelper locationsHelper = new LocationsHelper(this);

            // Items from the previous opening are removed before new ones are added.
            goToLocationMenuItem.DropDownItems.Clear();

            // At most ten go-to items across all paths; for example, three paths with four
            // locations each give 4, then 4, then Take(2), reaching 10 and stopping.
            const int maxLimit = 10;
            int count = 0;
            foreach (LocationPath locationPath in paths)
            {
                foreach (Location location in locationsHelper.GetSupportedLocations(locationPath.Path).Take(maxLimit - count))
                {
                    ToolStripMenuItem goToMenuItem = new ToolStripMenuItem();
                    // Locals captured by the click lambda so each menu item keeps its own location
                    // and path.
                    Location innerLocation = location;
                    string innerPath = locationPath.Path;
                    goToMenuItem.Text = location.GetDisplayString(locationPath);
                    goToMenuItem.Click += (innerSender, innerE) =>
                    {
                        innerLocation.GoToLocation(innerPath);
                    };

                    goToLocationMenuItem.DropDownItems.Add(goToMenuItem);

                    count++;
                }

                if (count >= maxLimit)
                {
                    break;
                }
            }

            // The note is added whenever the count reaches ten, including when exactly ten
            // locations exist; its argument is the total number of paths, not of locations.
            if (count >= maxLimit)
            {
                string tooManyFiles = DeploymentUtilityHelper.Translate("TOO_MANY_FILES_IN_CONTEXT_MENU", paths.Count());
                goToLocationMenuItem.DropDownItems.Add(tooManyFiles);
            }

            // The go-to entry is hidden when it has no sub-items.
            goToLocationMenuItem.Visible = goToLocationMenuItem.DropDownItems.Count > 0;
            // Copy is offered only when the click was on a data cell, and Copy XML only when that
            // row is also a LogMessage.
            copyStringMenuItem.Visible = e.HitInfo.InRowCell;
            copyXMLMenuItem.Visible = e.HitInfo.InRowCell && row is LogMessage;
            removeGroupByMenuItem.Visible = NextGroupIndex > 0;
            // A GroupIndex of -1 means the column is not grouped, so each grouping item disappears
            // once its column is in use.
            groupByCodeMenuItem.Visible = colCode.GroupIndex == -1;
            groupByDeploymentVersionMenuItem.Visible = colDeploymentVersion.GroupIndex == -1;
            groupByMessageMenuItem.Visible = colMessage.GroupIndex == -1;
            groupByPhaseMenuItem.Visible = colPhase.GroupIndex == -1;
            groupBySeverityMenuItem.Visible = colSeverityIcon.GroupIndex == -1;
            // The separator shows only when both the remove item and at least one grouping item
            // are visible; with all five columns grouped, NextGroupIndex is 5 and the separator
            // hides.
            groupBySeparator.Visible = NextGroupIndex > 0 && NextGroupIndex < 5; // 5 is the total count of possible groupings

            this.contextMenu.Show(mLogViewerControl.PointToScreen(e.Point));
            // Setting Allow to false stops the grid's own menu after the custom menu has been
            // shown at the mouse position.
            e.Allow = false;
        }

        /// <summary>
        /// Raises GoToFilesViewClicked with the given path; with no subscribers nothing happens.
        /// </summary>
        public void FireGoToFilesView(string path)
        {
            if (GoToFilesViewClicked != null)
            {
                GoToFilesViewClicked(this, new GoToFilesViewEventArgs(path));
            }
        }

        #endregion

        #region Log Messages View
        /// <summary>
        /// Styles cells of the main view: selected cells get a white-to-light-green background, and
        /// message cells take bold and colour settings from the message's appearance.
        /// </summary>
        private void LogMessagesView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (LogMessagesView.IsCellSelected(e.RowHandle, e.Column))
            {
                e.Appearance.BackColor = System.Drawing.Color.White;
                e.Appearance.BackColor2 = System.Drawing.Color.LightGreen;
            }

            // GetRow returns null for group rows, so the message styling below is skipped for
            // them.
            LogMessage data = (LogMessage) this.LogMessagesView.GetRow(e.RowHandle);

            if (data != null && e.Column == this.colMessage)
            {
                Font messageFont = e.Appearance.Font;
                if (data.Appearance.Bold)
                {
                    // One bold font is shared by every bold message cell and rebuilt only when the
                    // base font's name or size changes.
                    if (BoldMessageFont == null || BoldMessageFont.Name != messageFont.Name || BoldMessageFont.Size != messageFont.Size)
                    {
                        BoldMessageFont = new Font(messageFont, FontStyle.Bold);
                    }
                    messageFont = BoldMessageFont;
                }

                e.Appearance.Font = messageFont;
                
                // The foreground colour is overridden only when the message marks it as changed,
                // leaving the grid's default otherwise.
                if (data.Appearance.ChangedForeColor)
                {
                    e.Appearance.ForeColor = data.Appearance.ForeColor;
                }
            }
        }

        /// <summary>
        /// Supplies the two image columns, which have no backing field on the message.
        /// </summary>
        private void LogMessagesView_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.IsGetData)
            {
                LogMessage row = (LogMessage) e.Row;
                if (e.Column.FieldName == "SeverityImage")
                {
                    // An override image on the message wins; otherwise Info, Warn and Fatal/Error
                    // map to three icons, and any other severity leaves the value null so the
                    // editor shows its blank null text.
                    if (row.Appearance.OverrideImage == null)
                    {
                        switch (row.Severity)
                        {
                            case LoggingSeverity.Info:
                                e.Value = TSDUImages.SeverityInformation;
                                break;
                            case LoggingSeverity.Warn:
                                e.Value = TSDUImages.SeverityWarning;
                                break;
                            case LoggingSeverity.Fatal:
                            case LoggingSeverity.Error:
                                e.Value = TSDUImages.SeverityError;
                                break;
                        }
                    }
                    else
                    {
                        e.Value = row.Appearance.OverrideImage;
                    }
                }
                else if (e.Column.FieldName == "HierarchyImage")
                {
                    // The hierarchy icon appears only for messages that have a tree to show.
                    if (row.MessageTreeHead != null)
                    {
                        e.Value = TSDUImages.HasHierarchy;
                    }
                }
            }
        }

        /// <summary>
        /// Sorts the severity icon column by the message data instead of by image.
        /// </summary>
        private void LogMessagesView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.Column == colSeverityIcon)
            {
                // List source indexes are looked up directly in LogMessages, which relies on that
                // list being the grid's data source.
                LogMessage leftRow = MyLogMessageHandler.LogMessages[e.ListSourceRowIndex1];
                LogMessage rightRow = MyLogMessageHandler.LogMessages[e.ListSourceRowIndex2];

                // Ascending or descending sorts compare severity values; any other sort order
                // compares message times, so ties keep chronological order.
                if (e.SortOrder == ColumnSortOrder.Ascending || e.SortOrder == ColumnSortOrder.Descending)
                {
                    e.Result = leftRow.Severity.CompareTo(rightRow.Severity);
                }
                else
                {
                    e.Result = leftRow.Time.CompareTo(rightRow.Time);
                }

                // Marks the comparison as done so the grid does not apply its own.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Shows the severity text as the caption of severity group rows instead of the default
        /// group text.
        /// </summary>
        private void LogMessagesView_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            GridGroupRowInfo info = e.Info as GridGroupRowInfo;

            if (info == null)
            {
                return;
            }

            // GetRow on a group row handle gives a row of that group, whose severity text becomes
            // the caption; a missing row shows the generic error dialog.
            if (info.Column == this.colSeverityIcon && info.RowHandle != GridControl.InvalidRowHandle)
            {
                LogMessage row = LogMessagesView.GetRow(info.RowHandle) as LogMessage;

                if (row != null)
                {
                    info.GroupText = row.SeverityString;
                }
                else
                {
                    DeploymentUtilityHelper.ShowErrorDialog(this, "ERR_UNEXPECTED_ERROR");
                }
            }
        }

        /// <summary>
        /// Column widths are refitted after each expansion so newly shown nodes are not cut off.
        /// </summary>
        private void treeDetails_AfterExpand(object sender, NodeEventArgs e)
        {
            this.treeDetails.BestFitColumns();
        }

        /// <summary>
        /// Records whether the last left press was a single or a double click.
        /// </summary>
        private void LogMessagesView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                clickCount = e.Clicks;
            }
        }

        /// <summary>
        /// A single click (Clicks = 1) cancels the editor; a double click (Clicks = 2) lets it open
        /// and resets the count, so the next single click cannot open another editor.
        /// </summary>
        private void LogMessagesView_ShowingEditor(object sender, CancelEventArgs e)
        {
            e.Cancel = clickCount < 2;

            if (!e.Cancel)
            {
                clickCount = 0;
            }
        }
        #endregion

        #region Floating Control Implementation
        /// <summary>
        /// Marks the build as running and shows its start time; "h:mm:ss tt" gives text such as
        /// "3:07:42 PM" in an English culture, with the AM/PM designator taken from the current
        /// culture.
        /// </summary>
        internal void StartingBuild()
        {
            string buildStartTime = DateTime.Now.ToString("h:mm:ss tt", CultureInfo.CurrentCulture);
            this.picBuildResult.Image = TSDUImages.BuildRunning;
            this.lblBuildResult.Text = DeploymentUtilityHelper.Translate("BUILD_RUNNING");
            this.lblStartTime.Text = DeploymentUtilityHelper.Translate("BUILD_START_TIME", buildStartTime);
            this.lblEndTime.Text = DeploymentUtilityHelper.Translate("BUILD_END_TIME",
                "-");
            Building = true;
        }

        /// <summary>
        /// Records the end time, picks the success or failure image and text, clears the status
        /// text and ends the Building state.
        /// </summary>
        internal void FinishedBuild(bool success)
        {
            string buildEndTime = DateTime.Now.ToString("h:mm:ss tt", CultureInfo.CurrentCulture);
            this.lblEndTime.Text = DeploymentUtilityHelper.Translate("BUILD_END_TIME", buildEndTime);
            if (success)
            {
                this.picBuildResult.Image = TSDUImages.BuildSuccess;
                this.lblBuildResult.Text = DeploymentUtilityHelper.Translate("BUILD_SUCCESSFUL");
            }
            else
            {
                this.picBuildResult.Image = TSDUImages.BuildFailed;
                this.lblBuildResult.Text = DeploymentUtilityHelper.Translate("BUILD_FAILED");
            }
            this.txtBuildStatus.Text = string.Empty;
            Building = false;
        }

        /// <summary>
        /// Empties the handler's messages, which clears the grid through binding, then resets the
        /// header only if no build is running and finally raises LogCleared.
        /// </summary>
        internal void Clear()
        {
            MyLogMessageHandler.Clear();

            if (!Building)
            {
                this.picBuildResult.Image = TSDUImages.BuildNotStarted;
                this.lblBuildResult.Text = DeploymentUtilityHelper.Translate("BUILD_RESULT");
                this.lblStartTime.Text = DeploymentUtilityHelper.Translate("BUILD_START_TIME",
                    "-");
                this.lblEndTime.Text = DeploymentUtilityHelper.Translate("BUILD_END_TIME",
                    "-");
                this.txtBuildStatus.Text = string.Empty;
            }

            if (LogCleared != null)
            {
                LogCleared(this);
            }
        }

      #endregion
        #region Summary View

        /// <summary>
        /// Sets the captions of a newly expanded detail view from names the master row supplies; it
        /// runs for any grid view it is attached to.
        /// </summary>
        private void LogMessagesView_MasterRowExpanded(object sender, CustomMasterRowEventArgs e)
        {
            GridView view = sender as GridView;

            if (view == null)
            {
                return;
            }

            object row = view.GetRow(e.RowHandle);
            ColumnView detailView = view.GetDetailView(e.RowHandle, e.RelationIndex) as ColumnView;
            // Captions change only when the master row implements IRelationColumnData and the
            // detail is a column view.
            if (detailView != null && row is IRelationColumnData)
            {
                IRelationColumnData relationData = (IRelationColumnData) row;
                for (int i = 0; i < detailView.Columns.Count; i++)
                {
                    string key = relationData.GetChildColumnName(e.RelationIndex, i);
                    // Each column index is mapped to a name key and translated; a null translation
                    // leaves the caption as it was.
                    key = DeploymentUtilityHelper.Translate(key);

                    if (key != null)
                    {
                        detailView.Columns[i].Caption = key;
                    }
                }
            }
        }

        /// <summary>
        /// Hides the expand/collapse button on rows that have no detail data.
        /// </summary>
        private void LogMessagesView_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            GridView gridView = sender as GridView;

            // Only the first visible column draws the button, and IsMasterRowEmpty tells whether
            // the row has any detail rows.
            if (e.Column.VisibleIndex == 0 && gridView.IsMasterRowEmpty(e.RowHandle))
            {
                GridCellInfo cell = e.Cell as GridCellInfo;
                cell.CellButtonRect = System.Drawing.Rectangle.Empty; //hides the expand/collapse button
            }
        }
        #endregion
        #region Saving Logs

        /// <summary>
        /// Decides the format only and writes nothing: XML always gives true, Text always false,
        /// and Default gives true only for the extension ".xml" exactly, so "log.XML" and "log.txt"
        /// both give false.
        /// </summary>
        internal bool ExportToXML(string savePath, ExportLogFormat exportFormat)
        {
            string ext = Path.GetExtension(savePath);

            bool exportXML;

            if (exportFormat == ExportLogFormat.XML)
            {
                exportXML = true;
            }
            else if (exportFormat == ExportLogFormat.Default)
            {
                exportXML = ext == ".xml";
            }
            else
            {
                exportXML = false;
            }

            return exportXML;
        }
        /// <summary>
        /// Writes the log to savePath in the chosen format; an IOException is reported in a dialog
        /// and returns false, while other exceptions reach the caller.
        /// </summary>
        internal bool ExportLog(string savePath, ExportLogFormat exportFormat, bool styleSheetRelativeToFile)
        {
            try
            {
                LogMessageHandler handler = MyLogMessageHandler;

                if (ExportToXML(savePath, exportFormat))
                {
                    // A relative href is used when the stylesheet will sit beside the file, as
                    // inside the zip; otherwise the full path under the TestStand public folder is
                    // used.
                    string location = styleSheetRelativeToFile ? "TSDULogViewer.xsl" : StyleSheetAbsolutePath;

                    // Produces the processing instruction data, for example type='text/xsl'
                    // href='TSDULogViewer.xsl'.
                    string styleSheet = string.Format("type='text/xsl' href='{0}'", location);
                    
                    // The stylesheet instruction is placed before the handler's root element so a
                    // browser applies it when opening the file.
                    XDocument saveFile = new XDocument(
                        new XProcessingInstruction("xml-stylesheet", styleSheet),
                        handler.GetExportXML());

                    saveFile.Save(savePath);
                }
                else
                {
                    // Every other case writes the handler's plain-text export.
                    string saveString = handler.GetExportLegacyString();
                    File.WriteAllText(savePath, saveString);
                }
            }
            catch (IOException ex)
            {
                DeploymentUtilityHelper.ShowErrorDialog(this, "ERR_EXPORTING_LOG", savePath, ex.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Builds a zip of the XML log, the text log, a copy of the installer build log and the
        /// stylesheet, staging the first three under fixed names in the TestStand local application
        /// data folder.
        /// </summary>
        private void SaveZipLog()
        {
            string technicalReport = DeploymentUtilityHelper.Translate("TECHNICAL_REPORT_FILE_FILTER");
            string allFile = DeploymentUtilityHelper.Translate("ALL_FILE_FILTER");
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = $@"{technicalReport} (*.zip)|*.zip|{allFile} (*.*)|*.*";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                string savePath = dialog.FileName;

                string testStandPath = DeploymentUtilityHelper.MyEngine.GetTestStandPath(NationalInstruments.TestStand.Interop.API.TestStandPaths.TestStandPath_TestStandLocalAppData);
                
                // Any earlier staged file is deleted before the export writes a new one.
                string xmlLog = Path.Combine(testStandPath, "TSDU Status Log.xml");
                //remove xml report, if it already exists
                if (File.Exists(xmlLog))
                {
                    File.Delete(xmlLog);
                }

                // If either export fails, its dialog has already been shown and no zip is created.
                if (!ExportLog(xmlLog, ExportLogFormat.XML, true))
                {
                    return;
                }

                string txtLog = Path.Combine(testStandPath, "TSDU Status Log.txt");
                if (File.Exists(txtLog))
                {
                    File.Delete(txtLog);
                }

                if (!ExportLog(txtLog, ExportLogFormat.Text, true))
                {
                    return;
                }

                string mdfLog = Path.Combine(testStandPath, "TSDU Installer Build Log.txt");
                if (File.Exists(mdfLog))
                {
                    File.Delete(mdfLog);
                }
                // Copies the installer build log to the staging name; MDFLogPath must point to an
                // existing file.
                File.Copy(MDFLogPath, mdfLog);

                // Entries are named by file name only, so the XML's relative stylesheet href
                // resolves to the stylesheet entry stored beside it in the zip.
                CreateZipFile(savePath, xmlLog, txtLog, mdfLog, this.StyleSheetAbsolutePath);
            }
        }

        /// <summary>
        /// Asks for a path and exports in the format matching the chosen filter.
        /// </summary>
        private void SaveLog()
        {
            string xml = DeploymentUtilityHelper.Translate("XML_FILE_FILTER");
            string text = DeploymentUtilityHelper.Translate("TEXT_FILE_FILTER");
            string all = DeploymentUtilityHelper.Translate("ALL_FILE_FILTER");

            SaveFileDialog dialog = new SaveFileDialog();

            // Filters are numbered from 1: 1 is XML, 2 is text, and 3 (all files) leaves Default
            // so the extension decides.
            dialog.Filter = string.Format(@"{0} (*.xml)|*.xml|{1} (*.txt)|*.txt|{2} (*.*)|*.*", xml, text, all);
            if(dialog.ShowDialog(this) == DialogResult.OK)
            {
                string savePath = dialog.FileName;

                ExportLogFormat exportLogFormat = ExportLogFormat.Default;

                if(dialog.FilterIndex == 1)
                {
                    exportLogFormat = ExportLogFormat.XML;
                }
                else if(dialog.FilterIndex == 2)
                {
                    exportLogFormat = ExportLogFormat.Text;
                }

                // The result is not checked here; a failure has already been shown in a dialog by
                // ExportLog.
                ExportLog(savePath, exportLogFormat, false);
            }
        }

        #endregion

        #region Sorting
        /// <summary>
        /// When a mouse-up lands on a column header whose sort order is Descending, the sort is
        /// reset to time ascending, with the other sortable columns cleared inside an AutoSorter
        /// scope.
        /// </summary>
        private void LogMessagesView_MouseUp(object sender, MouseEventArgs e)
        {
            GridHitInfo info = LogMessagesView.CalcHitInfo(e.Location);
            if (info.HitTest == GridHitTest.Column && info.Column.SortOrder == ColumnSortOrder.Descending)
            {
                using (new AutoSorter(LogMessagesView))
                {
                    this.colSeverityIcon.SortOrder = ColumnSortOrder.None;
                    this.colCode.SortOrder = ColumnSortOrder.None;
                    this.colMessage.SortOrder = ColumnSortOrder.None;
                    this.colTime.SortOrder = ColumnSortOrder.Ascending;
                }
            }
        }

        /// <summary>
        /// Groups the severity column by severity value, read from LogMessages by list source
        /// index, instead of by image.
        /// </summary>
        private void LogMessagesView_CustomColumnGroup(object sender, CustomColumnSortEventArgs e)
        {
            if (e.Column == colSeverityIcon)
            {
                LogMessage leftRow = MyLogMessageHandler.LogMessages[e.ListSourceRowIndex1];
                LogMessage rightRow = MyLogMessageHandler.LogMessages[e.ListSourceRowIndex2];
                e.Result = leftRow.Severity.CompareTo(rightRow.Severity);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Numbers main view rows by their position in the source list, 1-based, so source index 0
        /// shows "1" whatever the current sort; the indicator image is cleared.
        /// </summary>
        private void LogMessagesView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
            {
                e.Info.ImageIndex = -1;
                ColumnView view = (ColumnView)sender;
                e.Info.DisplayText = $"{view.GetDataSourceRowIndex(e.RowHandle) + 1}";
            }
        }

        /// <summary>
        /// Detail views only clear the indicator image and keep the grid's default text.
        /// </summary>
        private void gridView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
            {
                e.Info.ImageIndex = -1;
            }
        }
        #endregion

        #region Saving Log Support Methods
        /// <summary>
        /// Copies the selected messages of the focused grid view as XML to the clipboard.
        /// </summary>
        private void copyMenuItem_Click(object sender, EventArgs e)
        {
            GridView view = this.mLogViewerControl.FocusedView as GridView;
            if (view == null)
            {
                return;
            }

            XNamespace nsOwner = XMLConstants.DeploymentUtilityNamespace;


            // Every selected LogMessage adds its export element under one root in the deployment
            // namespace; other rows are skipped.
            XElement root = new XElement(nsOwner + "tsdu_log_messages");

            int[] selectedRows = view.GetSelectedRows();
            foreach (int row in selectedRows)
            {
                LogMessage currentMessage = view.GetRow(row) as LogMessage;

                if (currentMessage != null)
                {
                    root.Add(currentMessage.GetExportXML(nsOwner));
                }
            }

            Clipboard.SetText(root.ToString());
        }

        private void copyStringMenuItem_Click(object sender, EventArgs e)
        {
            CopyLegacyStringToClipboard();

        }

        /// <summary>
        /// Copies the selected rows of the focused grid view as text, one per line.
        /// </summary>
        private void CopyLegacyStringToClipboard()
        {
            GridView view = this.mLogViewerControl.FocusedView as GridView;
            if (view == null)
            {
                return;
            }

            StringBuilder output = new StringBuilder();

            int[] selectedRows = view.GetSelectedRows();
            foreach (int row in selectedRows)
            {
                object currentMessage = view.GetRow(row);
                // LogMessage rows use their plain-text export form.
                if (currentMessage is LogMessage)
                {
                    LogMessage message = (LogMessage)currentMessage;
                    output.Append(message.GetExportLegacyString());
                    output.Append(Environment.NewLine);
                }
                else
                {
                    // Other rows add the display text of the focused row's focused column.
                    output.Append(view.GetFocusedRowCellDisplayText(view.FocusedColumn));
                    output.Append(Environment.NewLine);
                }
            }

            Clipboard.SetText(output.ToString());
        }
        #endregion

        #region Help Getter
        /// <summary>
        /// Stores the loaded URL so the focus handler can skip reloading the same page.
        /// </summary>
        private void webBrowserHelp_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            CurrentHelpLocation = e.Url.OriginalString;
        }
        #endregion

        #region Grouping & Sorting
        /// <summary>
        /// Group index the next grouping receives, which is also the number of groupings added
        /// since the last reset.
        /// </summary>
        private int NextGroupIndex { get; set; }

        /// <summary>
        /// Adds the column as the next, deeper grouping level, opens it collapsed, and moves focus
        /// off message rows.
        /// </summary>
        private void AddGrouping(GridColumn column)
        {
            column.GroupIndex = NextGroupIndex;
            this.LogMessagesView.CollapseGroupLevel(NextGroupIndex);

            // When the row count equals the new level number plus one, the new level is expanded;
            // for the first grouping with a single group, RowCount 1 equals 0 + 1 and that lone
            // group opens.
            if (LogMessagesView.RowCount == NextGroupIndex + 1)
            {
                LogMessagesView.ExpandGroupLevel(NextGroupIndex);
            }
            
            if (LogMessagesView.RowCount > 0)
            {
                // Handle -1 is a group row, so the focus handler clears the hierarchy tree.
                LogMessagesView.FocusedRowHandle = -1;
            }

            NextGroupIndex++;
        }

        private void groupBySeverityMenuItem_Click(object sender, EventArgs e)
        {
            AddGrouping(colSeverityIcon);
        }

        private void groupByCodeMenuItem_Click(object sender, EventArgs e)
        {
            AddGrouping(colCode);
        }

        private void groupByMessage_Click(object sender, EventArgs e)
        {
            AddGrouping(colMessage);
        }

        private void groupByPhaseMenuItem_Click(object sender, EventArgs e)
        {
            AddGrouping(colPhase);
        }

        private void groupByDeploymentVersionMenuItem_Click(object sender, EventArgs e)
        {
            AddGrouping(colDeploymentVersion);
        }

        /// <summary>
        /// Ungroups every column of the main view and restarts group numbering at 0.
        /// </summary>
        private void removeGroupByMenuItem_Click(object sender, EventArgs e)
        {
            NextGroupIndex = 0;
            foreach (GridColumn column in LogMessagesView.Columns)
            {
                column.GroupIndex = -1;
            }
        }

        /// <summary>
        /// Ctrl+C copies the selection as text and marks the key as handled.
        /// </summary>
        private void LogMessagesView_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                CopyLegacyStringToClipboard();
                e.Handled = true;
            }
        }

        #endregion

        #region Zip Support
        /// <summary>
        /// Writes each file into a new zip at zipFileName, replacing any existing file, with each
        /// entry named by the file's name alone.
        /// </summary>
        private void CreateZipFile(string zipFileName, params string[] filePaths)
        {
            using (FileStream zipFileStream = new FileStream(zipFileName, FileMode.Create))
            using (ZipArchive archive = new ZipArchive(zipFileStream, ZipArchiveMode.Create))
            {
                foreach (string filePath in filePaths)
                {
                    archive.CreateEntryFromFile(filePath, Path.GetFileName(filePath));
                }
            }
        }

        /// <summary>
        /// The zip entry of the save drop-down.
        /// </summary>
        private void barSaveZip_ItemClick(object sender, ItemClickEventArgs e)
        {
            SaveZipLog();
        }

        /// <summary>
        /// The plain save entry of the save drop-down; a click on the save button itself does the
        /// same.
        /// </summary>
        private void barSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            SaveLog();
        }

        private void btnSaveLog_Click(object sender, System.EventArgs e)
        {
            SaveLog();
        }

        /// <summary>
        /// Clears through Clear, so the header reset and LogCleared follow the same rules.
        /// </summary>
        private void btnClearLog_Click(object sender, EventArgs e)
        {
            Clear();
        }
        #endregion

        #region Expand/Collapse All

        /// <summary>
        /// Expands or collapses every message's details and every group in one AutoUpdater scope.
        /// </summary>
        private void SetAllRowsExpanded(bool expand)
        {
            using (new AutoUpdater(LogMessagesView))
            {
                // Handles 0 to DataRowCount - 1 cover all data rows whatever the grouping, so
                // hidden rows inside collapsed groups change too.
                int topLimit = LogMessagesView.DataRowCount;

                for (int rowHandle = 0; rowHandle < topLimit; rowHandle++)
                {
                    LogMessagesView.SetMasterRowExpanded(rowHandle, expand);
                }

                if (expand)
                {
                    LogMessagesView.ExpandAllGroups();
                }
                else
                {
                    LogMessagesView.CollapseAllGroups();
                }
            }
        }

        private void expandAllMenuItem_Click(object sender, EventArgs e)
        {
            SetAllRowsExpanded(true);
        }

        private void collapseAllMenuItem_Click(object sender, EventArgs e)
        {
            SetAllRowsExpanded(false);
        }

        /// <summary>
        /// After a detail row collapses and the last row is fully visible, the collapsed row's
        /// handle becomes TopRowIndex.
        /// </summary>
        private void LogMessagesView_MasterRowCollapsed(object sender, CustomMasterRowEventArgs e)
        {
            int lastVisibleHandle = LogMessagesView.GetVisibleRowHandle(LogMessagesView.RowCount - 1);
            if (LogMessagesView.RowCount > 0
                && LogMessagesView.IsRowVisible(lastVisibleHandle) == RowVisibleState.Visible)
            {
                LogMessagesView.TopRowIndex = e.RowHandle;
            }
        }

        /// <summary>
        /// Removes the text editor's right-click copy-paste menu and, for cells in detail views,
        /// fills the editor with a value supplied by the master row.
        /// </summary>
        private void gridView_ShownEditor(object sender, EventArgs e)
        {
            ColumnView view = sender as ColumnView;
            view.ActiveEditor.ContextMenu = new ContextMenu(); //removes the copy-paste on right click

            // Only master rows implementing IRelationData supply edit values, and only when
            // exactly one row is selected.
            if (view != null && (view.SourceRow is IRelationData))
            {
                int relationIndex = (view.ParentView as GridView).GetVisibleDetailRelationIndex(view.SourceRowHandle);
                IRelationData dataSource = (IRelationData) view.SourceRow;
                int[] selectedRows = view.GetSelectedRows();
                if (selectedRows.Length != 1)
                {
                    return;
                }

                int rowHandle = selectedRows[0];
                int rowIndex = view.GetDataSourceRowIndex(rowHandle);
                int columnAbsoluteIndex = view.FocusedColumn.AbsoluteIndex;
                // The same relation, row and column triple used for tooltips selects the value; a
                // null result leaves the default edit value.
                string editValue = dataSource.GetChildEditValue(relationIndex, rowIndex, columnAbsoluteIndex);

                if (editValue != null)
                {
                    view.EditingValue = editValue;
                }
            }
        }

        /// <summary>
        /// Resizes the row indicator so the largest row number fits.
        /// </summary>
        private void LogMessagesView_RowCountChanged(object sender, EventArgs e)
        {
            if (Initialized)
            {
                GridView view = (GridView)sender;
                // A window handle is needed for Graphics.FromHwnd, so sizing waits until the grid
                // is created.
                if (!view.GridControl.IsHandleCreated)
                {
                    return;
                }

                SizeF size;
                using (Graphics graphics = Graphics.FromHwnd(view.GridControl.Handle))
                {
                    // The text of RowCount is measured in the row font; for example 1000 rows
                    // measure the four-character "1000".
                    size = graphics.MeasureString(view.RowCount.ToString(), view.PaintAppearance.Row.GetFont());
                }

                view.IndicatorWidth =
                    Convert.ToInt32(Math.Ceiling(size.Width) +
                                    (GridPainter.Indicator.ImageSize.Width*ROW_INDICATOR_PADDING_WIDTH));
            }
        }

        /// <summary>
        /// Fills the tree editor with the node's edit value rather than its displayed value.
        /// </summary>
        private void treeDetails_ShownEditor(object sender, EventArgs e)
        {
            MessageTreeNode row = this.treeDetails.GetDataRecordByNode(this.treeDetails.FocusedNode) as MessageTreeNode;
            if (row != null)
            {
                this.treeDetails.EditingValue = row.NodeEditValue;
            }
        }

        /// <summary>
        /// Applies the standard view setup to each view the grid registers, including detail
        /// instances.
        /// </summary>
        private void mLogViewerControl_ViewRegistered(object sender, ViewOperationEventArgs e)
        {
            this.PrepareView(e.View);
        }

        /// <summary>
        /// Builds a detail view on the fly for master rows implementing IRelationMultiColumnData;
        /// other rows keep the designer's template for that level.
        /// </summary>
        private void LogMessagesView_MasterRowGetLevelDefaultView(object sender, MasterRowGetLevelDefaultViewEventArgs e)
        {
            GridView view = sender as GridView;
            if( view != null)
            {
                IRelationMultiColumnData data = view.GetRow(e.RowHandle) as IRelationMultiColumnData;
                if (data != null)
                {
                    // Each call creates a new view named after the row's runtime type.
                    GridView defaultView = new GridView();
                    defaultView.Name = data.GetType().ToString();

                    // One read-only column is added per child column, in order; its caption is the
                    // translated name key and its field name comes from the row.
                    for (int i = 0; i < data.ChildColumnCount; i++)
                    {
                        GridColumn column = new GridColumn();
                        string key = data.GetChildColumnName(e.RelationIndex, i);

                        column.Caption = DeploymentUtilityHelper.Translate(key);

                        column.FieldName = data.GetChildColumnFieldName(e.RelationIndex, i);

                        //read-only
                        column.OptionsColumn.ReadOnly = true;
                        column.Visible = true;
                        column.VisibleIndex = i;

                        defaultView.Columns.Add(column);
                    }

                    // The view is added to the grid's collection before being returned as the
                    // level's default view.
                    this.mLogViewerControl.ViewCollection.Add(defaultView);
                    e.DefaultView = defaultView;
                }
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Container for designer components, released by Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Grid whose main view is LogMessagesView and whose level tree maps relation names to the
        /// detail templates.
        /// </summary>
        private DevExpress.XtraGrid.GridControl mLogViewerControl;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit severityPictureEdit;
        private DevExpress.XtraGrid.Views.Grid.GridView AdditionalDataListView;
        private System.Windows.Forms.BindingSource logMessageListBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colValues;
        private DevExpress.XtraEditors.SplitContainerControl splitMain;
        /// <summary>
        /// Shows the focused message's hierarchy; its data source is replaced by SetTreeData.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList treeDetails;
        private System.Windows.Forms.BindingSource dependencyNodeBindingSource;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colNodeValue;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraEditors.SplitContainerControl splitLogViewer;
        private DevExpress.XtraGrid.Views.Card.CardView BuildInfoView;
        private DevExpress.XtraGrid.Columns.GridColumn colSummaryDeploymentVersion;
        private DevExpress.XtraGrid.Columns.GridColumn colBuildTime;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Views.Grid.GridView PatchFilesView;
        private DevExpress.XtraGrid.Columns.GridColumn colPatchPath;
        private DevExpress.XtraGrid.Columns.GridColumn colOldChecksum;
        private DevExpress.XtraGrid.Columns.GridColumn colSourceModifiedDates;
        private DevExpress.XtraGrid.Columns.GridColumn colNewChecksum;
        private DevExpress.XtraGrid.Columns.GridColumn colInclusionState;
        private DevExpress.XtraGrid.Columns.GridColumn colImageDirectory;
        private DevExpress.XtraGrid.Columns.GridColumn colInstallerVersion;
        private DevExpress.XtraGrid.Columns.GridColumn colInstallerDirectory;
        private DevExpress.XtraGrid.Columns.GridColumn colBuildTimeSpan;
        private DevExpress.XtraGrid.Columns.GridColumn colInstallerSize;
        private DevExpress.XtraGrid.Views.Card.CardView ErrorClusterView;
        private DevExpress.XtraGrid.Columns.GridColumn colErrorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colErrorMessage;
        private DevExpress.XtraGrid.Views.Card.CardView SequenceLocationView;
        private DevExpress.XtraEditors.PanelControl pnlHeader;
        private DevExpress.XtraGrid.Columns.GridColumn colSequenceFile;
        private DevExpress.XtraGrid.Columns.GridColumn colSequence;
        private DevExpress.XtraGrid.Columns.GridColumn colStep;
        private DevExpress.XtraGrid.Views.Grid.GridView InstallersView;
        private DevExpress.XtraGrid.Columns.GridColumn colInstallerName;
        private DevExpress.XtraGrid.Columns.GridColumn colInstallerInclusionState;
        private DevExpress.XtraGrid.Columns.GridColumn colSourcePaths;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit multiLineMemoEdit;
        private DevExpress.XtraGrid.Columns.GridColumn colOldVersion;
        private DevExpress.XtraGrid.Columns.GridColumn colNewVersion;
        private DevExpress.XtraGrid.Columns.GridColumn colOldModifiedDate;
        private DevExpress.XtraGrid.Columns.GridColumn colNewModifiedDate;
        /// <summary>
        /// Menu shown in place of the grid's own popup menu.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem goToLocationMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyXMLMenuItem;
        /// <summary>
        /// Shows the help topic for the focused message's code.
        /// </summary>
        private System.Windows.Forms.WebBrowser webBrowserHelp;
        private System.Windows.Forms.ToolStripMenuItem copyStringMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn colCodeModule;
        private System.Windows.Forms.ToolStripMenuItem groupByMenuItem;
        private System.Windows.Forms.ToolStripMenuItem groupBySeverityMenuItem;
        private System.Windows.Forms.ToolStripMenuItem groupByCodeMenuItem;
        private System.Windows.Forms.ToolStripMenuItem groupByMessageMenuItem;
        private System.Windows.Forms.ToolStripSeparator groupBySeparator;
        private System.Windows.Forms.ToolStripMenuItem removeGroupByMenuItem;
        /// <summary>
        /// Drop-down of the save button with plain and zip save entries.
        /// </summary>
        private DevExpress.XtraBars.PopupMenu popupSave;
        private DevExpress.XtraBars.BarButtonItem barSave;
        private DevExpress.XtraBars.BarButtonItem barSaveZip;
        private DevExpress.XtraBars.BarManager popupBarManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SimpleButton btnClearLog;
        private DevExpress.XtraEditors.DropDownButton btnSaveLog;
        /// <summary>
        /// Main message list; most handlers in this control are attached to it.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView LogMessagesView;
        /// <summary>
        /// Unbound image column; sorting and grouping go through SeverityString and the custom
        /// handlers.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colSeverityIcon;
        private DevExpress.XtraGrid.Columns.GridColumn colTime;
        private DevExpress.XtraGrid.Columns.GridColumn colCode;
        private DevExpress.XtraGrid.Columns.GridColumn colMessage;
        private System.Windows.Forms.TextBox txtBuildStatus;
        private System.Windows.Forms.Panel pnlBuildResult;
        private System.Windows.Forms.Label lblEndTime;
        private System.Windows.Forms.Label lblStartTime;
        private System.Windows.Forms.Label lblBuildResult;
        private System.Windows.Forms.PictureBox picBuildResult;
        private System.Windows.Forms.Panel pnlSaveClear;
        private DevExpress.XtraGrid.Views.Grid.GridView SummaryView;
        private DevExpress.XtraGrid.Columns.GridColumn colTitle;
        private DevExpress.XtraGrid.Columns.GridColumn colValue;
        private DevExpress.XtraGrid.Columns.GridColumn colPhase;
        private DevExpress.XtraGrid.Columns.GridColumn colDeploymentVersion;
        private System.Windows.Forms.ToolStripMenuItem groupByPhaseMenuItem;
        private System.Windows.Forms.ToolStripMenuItem groupByDeploymentVersionMenuItem;
        private System.Windows.Forms.ToolStripMenuItem expandAllMenuItem;
        private System.Windows.Forms.ToolStripMenuItem collapseAllMenuItem;
        private DevExpress.XtraGrid.Views.Grid.GridView DetailsView;
        private DevExpress.XtraGrid.Columns.GridColumn colDetails;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit textEdit;
        private DevExpress.XtraEditors.SplitContainerControl splitAdditionalInformation;
        /// <summary>
        /// Unbound image column that marks messages with a hierarchy tree.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colHierarchyIcon;
        private System.Windows.Forms.GroupBox grpAdditionalHierarchy;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit hierarchyPictureEdit;
        private System.Windows.Forms.GroupBox grpHelp;
        private DevExpress.XtraGrid.Views.Grid.GridView IncludedFilesView;
        private DevExpress.XtraGrid.Columns.GridColumn colPath;
        private DevExpress.XtraGrid.Columns.GridColumn colModifiedDate;
        private DevExpress.XtraGrid.Columns.GridColumn colVersion;
        private DevExpress.XtraGrid.Columns.GridColumn colChecksum;
        private DevExpress.XtraGrid.Views.Grid.GridView AdditionalDetailsListView;
        private DevExpress.XtraGrid.Columns.GridColumn colSeverity;

        /// <summary>
        /// Designer components are released only when disposing is true; the cached bold font is
        /// released on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            BoldMessageFont?.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the layout: ten detail levels mapped to relation names, the main view with its
        /// handlers, caption keys that Localize later translates, a header with build result and
        /// save/clear buttons, and a right-hand split with the help browser above the hierarchy
        /// tree.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.XtraGrid.GridLevelNode additionalDataListLevel = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode buildInfoLevel = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode patchFilesLevel = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode errorClusterLevel = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode sequenceLocationLevel = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode installersLevel = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode summaryLevel = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode detailsLevel = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode includedFilesLevel = new DevExpress.XtraGrid.GridLevelNode();
            DevExpress.XtraGrid.GridLevelNode additionalDetailsListLevel = new DevExpress.XtraGrid.GridLevelNode();
            this.AdditionalDataListView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colValues = new DevExpress.XtraGrid.Columns.GridColumn();
            this.multiLineMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.mLogViewerControl = new DevExpress.XtraGrid.GridControl();
            this.logMessageListBindingSource = new System.Windows.Forms.BindingSource();
            this.BuildInfoView = new DevExpress.XtraGrid.Views.Card.CardView();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSummaryDeploymentVersion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInstallerVersion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colImageDirectory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInstallerDirectory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBuildTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.textEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.colBuildTimeSpan = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInstallerSize = new DevExpress.XtraGrid.Columns.GridColumn();
            this.PatchFilesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPatchPath = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInclusionState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSourcePaths = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSourceModifiedDates = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOldModifiedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNewModifiedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOldVersion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNewVersion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOldChecksum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNewChecksum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ErrorClusterView = new DevExpress.XtraGrid.Views.Card.CardView();
            this.colErrorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colErrorMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SequenceLocationView = new DevExpress.XtraGrid.Views.Card.CardView();
            this.colSequenceFile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSequence = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStep = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCodeModule = new DevExpress.XtraGrid.Columns.GridColumn();
            this.InstallersView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colInstallerName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInstallerInclusionState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SummaryView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.DetailsView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colDetails = new DevExpress.XtraGrid.Columns.GridColumn();
            this.IncludedFilesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colPath = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colModifiedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVersion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colChecksum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.AdditionalDetailsListView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.LogMessagesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colSeverityIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.severityPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhase = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeploymentVersion = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHierarchyIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            this.hierarchyPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.colSeverity = new DevExpress.XtraGrid.Columns.GridColumn();
            this.toolTipController = new DevExpress.Utils.ToolTipController();
            this.splitMain = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitLogViewer = new DevExpress.XtraEditors.SplitContainerControl();
            this.pnlHeader = new DevExpress.XtraEditors.PanelControl();
            this.txtBuildStatus = new System.Windows.Forms.TextBox();
            this.pnlBuildResult = new System.Windows.Forms.Panel();
            this.lblEndTime = new System.Windows.Forms.Label();
            this.lblStartTime = new System.Windows.Forms.Label();
            this.lblBuildResult = new System.Windows.Forms.Label();
            this.picBuildResult = new System.Windows.Forms.PictureBox();
            this.pnlSaveClear = new System.Windows.Forms.Panel();
            this.btnSaveLog = new DevExpress.XtraEditors.DropDownButton();
            this.popupSave = new DevExpress.XtraBars.PopupMenu();
            this.barSave = new DevExpress.XtraBars.BarButtonItem();
            this.barSaveZip = new DevExpress.XtraBars.BarButtonItem();
            this.popupBarManager = new DevExpress.XtraBars.BarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.btnClearLog = new DevExpress.XtraEditors.SimpleButton();
            this.splitAdditionalInformation = new DevExpress.XtraEditors.SplitContainerControl();
            this.grpHelp = new System.Windows.Forms.GroupBox();
            this.webBrowserHelp = new System.Windows.Forms.WebBrowser();
            this.grpAdditionalHierarchy = new System.Windows.Forms.GroupBox();
            this.treeDetails = new DevExpress.XtraTreeList.TreeList();
            this.colNodeValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.dependencyNodeBindingSource = new System.Windows.Forms.BindingSource();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip();
            this.groupByMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBySeverityMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupByCodeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupByMessageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupByPhaseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupByDeploymentVersionMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBySeparator = new System.Windows.Forms.ToolStripSeparator();
            this.removeGroupByMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.goToLocationMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyXMLMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyStringMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.expandAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.collapseAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.AdditionalDataListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiLineMemoEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLogViewerControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logMessageListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BuildInfoView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatchFilesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorClusterView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SequenceLocationView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.InstallersView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IncludedFilesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AdditionalDetailsListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogMessagesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.severityPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hierarchyPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitLogViewer)).BeginInit();
            this.splitLogViewer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeader)).BeginInit();
            this.pnlHeader.SuspendLayout();
            this.pnlBuildResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBuildResult)).BeginInit();
            this.pnlSaveClear.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popupSave)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupBarManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitAdditionalInformation)).BeginInit();
            this.splitAdditionalInformation.SuspendLayout();
            this.grpHelp.SuspendLayout();
            this.grpAdditionalHierarchy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dependencyNodeBindingSource)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // AdditionalDataListView
            // 
            this.AdditionalDataListView.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(255, 255, 235);
            this.AdditionalDataListView.Appearance.Row.Options.UseBackColor = true;
            this.AdditionalDataListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colValues});
            this.AdditionalDataListView.GridControl = this.mLogViewerControl;
            this.AdditionalDataListView.Name = "AdditionalDataListView";
            this.AdditionalDataListView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.AdditionalDataListView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.AdditionalDataListView.OptionsCustomization.AllowGroup = false;
            this.AdditionalDataListView.OptionsView.ShowColumnHeaders = false;
            this.AdditionalDataListView.OptionsView.ShowGroupPanel = false;
            // 
            // colValues
            // 
            this.colValues.Caption = "COLUMN_VALUES";
            this.colValues.ColumnEdit = this.multiLineMemoEdit;
            this.colValues.FieldName = "Column";
            this.colValues.Name = "colValues";
            this.colValues.OptionsColumn.ReadOnly = true;
            this.colValues.Visible = true;
            this.colValues.VisibleIndex = 0;
            // 
            // multiLineMemoEdit
            // 
            this.multiLineMemoEdit.Name = "multiLineMemoEdit";
            // 
            // mLogViewerControl
            // 
            this.mLogViewerControl.DataSource = this.logMessageListBindingSource;
            this.mLogViewerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            additionalDataListLevel.LevelTemplate = this.AdditionalDataListView;
            additionalDataListLevel.RelationName = "AdditionalDataListLevel";
            buildInfoLevel.LevelTemplate = this.BuildInfoView;
            buildInfoLevel.RelationName = "BuildInfoLevel";
            patchFilesLevel.LevelTemplate = this.PatchFilesView;
            patchFilesLevel.RelationName = "PatchFilesLevel";
            errorClusterLevel.LevelTemplate = this.ErrorClusterView;
            errorClusterLevel.RelationName = "ErrorClusterLevel";
            sequenceLocationLevel.LevelTemplate = this.SequenceLocationView;
            sequenceLocationLevel.RelationName = "SequenceLocationLevel";
            installersLevel.LevelTemplate = this.InstallersView;
            installersLevel.RelationName = "InstallersLevel";
            summaryLevel.LevelTemplate = this.SummaryView;
            summaryLevel.RelationName = "SummaryLevel";
            detailsLevel.LevelTemplate = this.DetailsView;
            detailsLevel.RelationName = "DetailsLevel";
            includedFilesLevel.LevelTemplate = this.IncludedFilesView;
            includedFilesLevel.RelationName = "IncludedFilesLevel";
            additionalDetailsListLevel.LevelTemplate = this.AdditionalDetailsListView;
            additionalDetailsListLevel.RelationName = "AdditionalDetailsListLevel";
            this.mLogViewerControl.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            additionalDataListLevel,
            buildInfoLevel,
            patchFilesLevel,
            errorClusterLevel,
            sequenceLocationLevel,
            installersLevel,
            summaryLevel,
            detailsLevel,
            includedFilesLevel,
            additionalDetailsListLevel});
            this.mLogViewerControl.Location = new System.Drawing.Point(0, 0);
            this.mLogViewerControl.LookAndFeel.SkinName = "Office 2010 Silver";
            this.mLogViewerControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.mLogViewerControl.MainView = this.LogMessagesView;
            this.mLogViewerControl.Name = "mLogViewerControl";
            this.mLogViewerControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.severityPictureEdit,
            this.multiLineMemoEdit,
            this.textEdit,
            this.hierarchyPictureEdit});
            this.mLogViewerControl.Size = new System.Drawing.Size(596, 372);
            this.mLogViewerControl.TabIndex = 0;
            this.mLogViewerControl.ToolTipController = this.toolTipController;
            this.mLogViewerControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.BuildInfoView,
            this.PatchFilesView,
            this.ErrorClusterView,
            this.SequenceLocationView,
            this.InstallersView,
            this.SummaryView,
            this.DetailsView,
            this.IncludedFilesView,
            this.AdditionalDetailsListView,
            this.LogMessagesView,
            this.AdditionalDataListView});
            this.mLogViewerControl.ViewRegistered += new DevExpress.XtraGrid.ViewOperationEventHandler(this.mLogViewerControl_ViewRegistered);
            // 
            // logMessageListBindingSource
            // 
            this.logMessageListBindingSource.DataSource = typeof(System.ComponentModel.BindingList<LogMessage>);
            // 
            // BuildInfoView
            // 
            this.BuildInfoView.CardCaptionFormat = "{1}";
            this.BuildInfoView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDescription,
            this.colSummaryDeploymentVersion,
            this.colInstallerVersion,
            this.colImageDirectory,
            this.colInstallerDirectory,
            this.colBuildTime,
            this.colBuildTimeSpan,
            this.colInstallerSize});
            this.BuildInfoView.GridControl = this.mLogViewerControl;
            this.BuildInfoView.MaximumCardColumns = 2;
            this.BuildInfoView.Name = "BuildInfoView";
            this.BuildInfoView.OptionsBehavior.AllowExpandCollapse = false;
            this.BuildInfoView.OptionsBehavior.AutoHorzWidth = true;
            this.BuildInfoView.OptionsView.ShowCardExpandButton = false;
            this.BuildInfoView.OptionsView.ShowQuickCustomizeButton = false;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "COLUMN_DESCRIPTION";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.ReadOnly = true;
            // 
            // colSummaryDeploymentVersion
            // 
            this.colSummaryDeploymentVersion.Caption = "COLUMN_DEPLOYMENT_VERSION";
            this.colSummaryDeploymentVersion.FieldName = "DeploymentVersion";
            this.colSummaryDeploymentVersion.Name = "colSummaryDeploymentVersion";
            this.colSummaryDeploymentVersion.OptionsColumn.ReadOnly = true;
            this.colSummaryDeploymentVersion.Visible = true;
            this.colSummaryDeploymentVersion.VisibleIndex = 0;
            // 
            // colInstallerVersion
            // 
            this.colInstallerVersion.Caption = "COLUMN_INSTALLER_VERSION";
            this.colInstallerVersion.FieldName = "InstallerVersion";
            this.colInstallerVersion.Name = "colInstallerVersion";
            this.colInstallerVersion.OptionsColumn.ReadOnly = true;
            this.colInstallerVersion.Visible = true;
            this.colInstallerVersion.VisibleIndex = 3;
            // 
            // colImageDirectory
            // 
            this.colImageDirectory.Caption = "COLUMN_IMAGE_DIRECTORY";
            this.colImageDirectory.FieldName = "ImageDirectory";
            this.colImageDirectory.Name = "colImageDirectory";
            this.colImageDirectory.OptionsColumn.ReadOnly = true;
            this.colImageDirectory.Visible = true;
            this.colImageDirectory.VisibleIndex = 2;
            // 
            // colInstallerDirectory
            // 
            this.colInstallerDirectory.Caption = "COLUMN_INSTALLER_DIRECTORY";
            this.colInstallerDirectory.FieldName = "InstallerDirectory";
            this.colInstallerDirectory.Name = "colInstallerDirectory";
            this.colInstallerDirectory.OptionsColumn.ReadOnly = true;
            this.colInstallerDirectory.Visible = true;
            this.colInstallerDirectory.VisibleIndex = 4;
            // 
            // colBuildTime
            // 
            this.colBuildTime.Caption = "COLUMN_BUILD_TIME";
            this.colBuildTime.ColumnEdit = this.textEdit;
            this.colBuildTime.DisplayFormat.FormatString = "G";
            this.colBuildTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colBuildTime.FieldName = "BuildTime";
            this.colBuildTime.Name = "colBuildTime";
            this.colBuildTime.OptionsColumn.ReadOnly = true;
            this.colBuildTime.Visible = true;
            this.colBuildTime.VisibleIndex = 1;
            // 
            // textEdit
            // 
            this.textEdit.AutoHeight = false;
            this.textEdit.Name = "textEdit";
            // 
            // colBuildTimeSpan
            // 
            this.colBuildTimeSpan.Caption = "COLUMN_BUILD_TIME_SPAN";
            this.colBuildTimeSpan.DisplayFormat.FormatString = "t";
            this.colBuildTimeSpan.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colBuildTimeSpan.FieldName = "BuildTimeSpan";
            this.colBuildTimeSpan.Name = "colBuildTimeSpan";
            this.colBuildTimeSpan.OptionsColumn.ReadOnly = true;
            this.colBuildTimeSpan.Visible = true;
            this.colBuildTimeSpan.VisibleIndex = 5;
            // 
            // colInstallerSize
            // 
            this.colInstallerSize.Caption = "COLUMN_INSTALLER_SIZE";
            this.colInstallerSize.FieldName = "InstallerSize";
            this.colInstallerSize.Name = "colInstallerSize";
            this.colInstallerSize.OptionsColumn.ReadOnly = true;
            this.colInstallerSize.Visible = true;
            this.colInstallerSize.VisibleIndex = 6;
            // 
            // PatchFilesView
            // 
            this.PatchFilesView.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(255, 255, 235);
            this.PatchFilesView.Appearance.Row.Options.UseBackColor = true;
            this.PatchFilesView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPatchPath,
            this.colInclusionState,
            this.colSourcePaths,
            this.colSourceModifiedDates,
            this.colOldModifiedDate,
            this.colNewModifiedDate,
            this.colOldVersion,
            this.colNewVersion,
            this.colOldChecksum,
            this.colNewChecksum});
            this.PatchFilesView.GridControl = this.mLogViewerControl;
            this.PatchFilesView.GroupCount = 1;
            this.PatchFilesView.Name = "PatchFilesView";
            this.PatchFilesView.OptionsView.RowAutoHeight = true;
            this.PatchFilesView.OptionsView.ShowGroupPanel = false;
            this.PatchFilesView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colInclusionState, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.PatchFilesView.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(this.LogMessagesView_MasterRowExpanded);
            // 
            // colPatchPath
            // 
            this.colPatchPath.Caption = "COLUMN_PATH";
            this.colPatchPath.FieldName = "FileName";
            this.colPatchPath.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.colPatchPath.Name = "colPatchPath";
            this.colPatchPath.OptionsColumn.ReadOnly = true;
            this.colPatchPath.Visible = true;
            this.colPatchPath.VisibleIndex = 6;
            this.colPatchPath.Width = 200;
            // 
            // colInclusionState
            // 
            this.colInclusionState.Caption = "COLUMN_INCLUSION_STATE";
            this.colInclusionState.FieldName = "InclusionStateString";
            this.colInclusionState.Name = "colInclusionState";
            this.colInclusionState.OptionsColumn.ReadOnly = true;
            this.colInclusionState.Visible = true;
            this.colInclusionState.VisibleIndex = 1;
            this.colInclusionState.Width = 51;
            // 
            // colSourcePaths
            // 
            this.colSourcePaths.Caption = "COLUMN_SOURCE_PATHS";
            this.colSourcePaths.ColumnEdit = this.multiLineMemoEdit;
            this.colSourcePaths.FieldName = "SourcePathsString";
            this.colSourcePaths.Name = "colSourcePaths";
            this.colSourcePaths.OptionsColumn.ReadOnly = true;
            this.colSourcePaths.Width = 51;
            // 
            // colSourceModifiedDates
            // 
            this.colSourceModifiedDates.Caption = "COLUMN_SOURCE_MODIFIED_DATES";
            this.colSourceModifiedDates.ColumnEdit = this.multiLineMemoEdit;
            this.colSourceModifiedDates.FieldName = "SourceModifiedDatesString";
            this.colSourceModifiedDates.Name = "colSourceModifiedDates";
            this.colSourceModifiedDates.OptionsColumn.ReadOnly = true;
            this.colSourceModifiedDates.Width = 51;
            // 
            // colOldModifiedDate
            // 
            this.colOldModifiedDate.Caption = "COLUMN_OLD_MODIFIED_DATE";
            this.colOldModifiedDate.FieldName = "OldModifiedDate";
            this.colOldModifiedDate.Name = "colOldModifiedDate";
            this.colOldModifiedDate.OptionsColumn.ReadOnly = true;
            this.colOldModifiedDate.Visible = true;
            this.colOldModifiedDate.VisibleIndex = 0;
            this.colOldModifiedDate.Width = 108;
            // 
            // colNewModifiedDate
            // 
            this.colNewModifiedDate.Caption = "COLUMN_NEW_MODIFIED_DATE";
            this.colNewModifiedDate.FieldName = "ModifiedDate";
            this.colNewModifiedDate.Name = "colNewModifiedDate";
            this.colNewModifiedDate.OptionsColumn.ReadOnly = true;
            this.colNewModifiedDate.Visible = true;
            this.colNewModifiedDate.VisibleIndex = 1;
            this.colNewModifiedDate.Width = 108;
            // 
            // colOldVersion
            // 
            this.colOldVersion.Caption = "COLUMN_OLD_VERSION";
            this.colOldVersion.FieldName = "OldVersion";
            this.colOldVersion.Name = "colOldVersion";
            this.colOldVersion.OptionsColumn.ReadOnly = true;
            this.colOldVersion.Visible = true;
            this.colOldVersion.VisibleIndex = 2;
            this.colOldVersion.Width = 74;
            // 
            // colNewVersion
            // 
            this.colNewVersion.Caption = "COLUMN_NEW_VERSION";
            this.colNewVersion.FieldName = "Version";
            this.colNewVersion.Name = "colNewVersion";
            this.colNewVersion.OptionsColumn.ReadOnly = true;
            this.colNewVersion.Visible = true;
            this.colNewVersion.VisibleIndex = 3;
            this.colNewVersion.Width = 129;
            // 
            // colOldChecksum
            // 
            this.colOldChecksum.Caption = "COLUMN_OLD_CHECKSUM";
            this.colOldChecksum.FieldName = "OldChecksum";
            this.colOldChecksum.Name = "colOldChecksum";
            this.colOldChecksum.OptionsColumn.ReadOnly = true;
            this.colOldChecksum.Visible = true;
            this.colOldChecksum.VisibleIndex = 4;
            this.colOldChecksum.Width = 88;
            // 
            // colNewChecksum
            // 
            this.colNewChecksum.Caption = "COLUMN_NEW_CHECKSUM";
            this.colNewChecksum.FieldName = "Checksum";
            this.colNewChecksum.Name = "colNewChecksum";
            this.colNewChecksum.OptionsColumn.ReadOnly = true;
            this.colNewChecksum.Visible = true;
            this.colNewChecksum.VisibleIndex = 5;
            this.colNewChecksum.Width = 20;
            // 
            // ErrorClusterView
            // 
            this.ErrorClusterView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colErrorCode,
            this.colErrorMessage});
            this.ErrorClusterView.GridControl = this.mLogViewerControl;
            this.ErrorClusterView.Name = "ErrorClusterView";
            this.ErrorClusterView.OptionsBehavior.AutoHorzWidth = true;
            this.ErrorClusterView.OptionsBehavior.FieldAutoHeight = true;
            this.ErrorClusterView.OptionsView.ShowCardCaption = false;
            this.ErrorClusterView.OptionsView.ShowCardExpandButton = false;
            this.ErrorClusterView.OptionsView.ShowQuickCustomizeButton = false;
            this.ErrorClusterView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;
            // 
            // colErrorCode
            // 
            this.colErrorCode.Caption = "COLUMN_ERROR_CODE";
            this.colErrorCode.FieldName = "ErrorCode";
            this.colErrorCode.Name = "colErrorCode";
            this.colErrorCode.OptionsColumn.ReadOnly = true;
            this.colErrorCode.Visible = true;
            this.colErrorCode.VisibleIndex = 0;
            // 
            // colErrorMessage
            // 
            this.colErrorMessage.Caption = "COLUMN_ERROR_MESSAGE";
            this.colErrorMessage.ColumnEdit = this.multiLineMemoEdit;
            this.colErrorMessage.FieldName = "Message";
            this.colErrorMessage.Name = "colErrorMessage";
            this.colErrorMessage.OptionsColumn.ReadOnly = true;
            this.colErrorMessage.Visible = true;
            this.colErrorMessage.VisibleIndex = 1;
            // 
            // SequenceLocationView
            // 
            this.SequenceLocationView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSequenceFile,
            this.colSequence,
            this.colStep,
            this.colCodeModule});
            this.SequenceLocationView.GridControl = this.mLogViewerControl;
            this.SequenceLocationView.Name = "SequenceLocationView";
            this.SequenceLocationView.OptionsBehavior.AutoHorzWidth = true;
            this.SequenceLocationView.OptionsView.ShowCardCaption = false;
            this.SequenceLocationView.OptionsView.ShowCardExpandButton = false;
            this.SequenceLocationView.OptionsView.ShowQuickCustomizeButton = false;
            this.SequenceLocationView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Auto;
            // 
            // colSequenceFile
            // 
            this.colSequenceFile.Caption = "COLUMN_SEQUENCE_FILE";
            this.colSequenceFile.FieldName = "SequenceFile";
            this.colSequenceFile.Name = "colSequenceFile";
            this.colSequenceFile.OptionsColumn.ReadOnly = true;
            this.colSequenceFile.Visible = true;
            this.colSequenceFile.VisibleIndex = 0;
            // 
            // colSequence
            // 
            this.colSequence.Caption = "COLUMN_SEQUENCE";
            this.colSequence.FieldName = "Sequence";
            this.colSequence.Name = "colSequence";
            this.colSequence.OptionsColumn.ReadOnly = true;
            this.colSequence.Visible = true;
            this.colSequence.VisibleIndex = 1;
            // 
            // colStep
            // 
            this.colStep.Caption = "COLUMN_STEP";
            this.colStep.FieldName = "Step";
            this.colStep.Name = "colStep";
            this.colStep.OptionsColumn.ReadOnly = true;
            this.colStep.Visible = true;
            this.colStep.VisibleIndex = 2;
            // 
            // colCodeModule
            // 
            this.colCodeModule.Caption = "COLUMN_CODE_MODULE";
            this.colCodeModule.FieldName = "CodeModule";
            this.colCodeModule.Name = "colCodeModule";
            this.colCodeModule.OptionsColumn.ReadOnly = true;
            this.colCodeModule.Visible = true;
            this.colCodeModule.VisibleIndex = 3;
            // 
            // InstallersView
            // 
            this.InstallersView.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(255, 255, 235);
            this.InstallersView.Appearance.Row.Options.UseBackColor = true;
            this.InstallersView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colInstallerName,
            this.colInstallerInclusionState});
            this.InstallersView.GridControl = this.mLogViewerControl;
            this.InstallersView.GroupCount = 1;
            this.InstallersView.Name = "InstallersView";
            this.InstallersView.OptionsView.ShowGroupPanel = false;
            this.InstallersView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colInstallerInclusionState, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.InstallersView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            // 
            // colInstallerName
            // 
            this.colInstallerName.Caption = "COLUMN_INSTALLER_NAME";
            this.colInstallerName.FieldName = "Name";
            this.colInstallerName.Name = "colInstallerName";
            this.colInstallerName.OptionsColumn.ReadOnly = true;
            this.colInstallerName.Visible = true;
            this.colInstallerName.VisibleIndex = 0;
            // 
            // colInstallerInclusionState
            // 
            this.colInstallerInclusionState.Caption = "COLUMN_INSTALLER_INCLUSION_STATE";
            this.colInstallerInclusionState.FieldName = "InclusionStateString";
            this.colInstallerInclusionState.Name = "colInstallerInclusionState";
            this.colInstallerInclusionState.OptionsColumn.ReadOnly = true;
            this.colInstallerInclusionState.Visible = true;
            this.colInstallerInclusionState.VisibleIndex = 1;
            // 
            // SummaryView
            // 
            this.SummaryView.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(255, 255, 235);
            this.SummaryView.Appearance.Row.Options.UseBackColor = true;
            this.SummaryView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colTitle,
            this.colValue});
            this.SummaryView.GridControl = this.mLogViewerControl;
            this.SummaryView.Name = "SummaryView";
            this.SummaryView.OptionsCustomization.AllowGroup = false;
            this.SummaryView.OptionsView.ShowColumnHeaders = false;
            this.SummaryView.OptionsView.ShowGroupPanel = false;
            // 
            // colTitle
            // 
            this.colTitle.Caption = "COLUMN_TITLE";
            this.colTitle.FieldName = "Title";
            this.colTitle.Name = "colTitle";
            this.colTitle.OptionsColumn.ReadOnly = true;
            this.colTitle.Visible = true;
            this.colTitle.VisibleIndex = 0;
            // 
            // colValue
            // 
            this.colValue.Caption = "COLUMN_VALUE";
            this.colValue.FieldName = "Value";
            this.colValue.Name = "colValue";
            this.colValue.OptionsColumn.ReadOnly = true;
            this.colValue.Visible = true;
            this.colValue.VisibleIndex = 1;
            // 
            // DetailsView
            // 
            this.DetailsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colDetails});
            this.DetailsView.GridControl = this.mLogViewerControl;
            this.DetailsView.Name = "DetailsView";
            this.DetailsView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.DetailsView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.DetailsView.OptionsCustomization.AllowGroup = false;
            this.DetailsView.OptionsView.RowAutoHeight = true;
            this.DetailsView.OptionsView.ShowColumnHeaders = false;
            this.DetailsView.OptionsView.ShowGroupPanel = false;
            // 
            // colDetails
            // 
            this.colDetails.Caption = "COLUMN_DETAILS";
            this.colDetails.ColumnEdit = this.multiLineMemoEdit;
            this.colDetails.FieldName = "Column";
            this.colDetails.Name = "colDetails";
            this.colDetails.OptionsColumn.ReadOnly = true;
            this.colDetails.Visible = true;
            this.colDetails.VisibleIndex = 0;
            // 
            // IncludedFilesView
            // 
            this.IncludedFilesView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colPath,
            this.colModifiedDate,
            this.colVersion,
            this.colChecksum});
            this.IncludedFilesView.GridControl = this.mLogViewerControl;
            this.IncludedFilesView.Name = "IncludedFilesView";
            // 
            // colPath
            // 
            this.colPath.Caption = "COLUMN_PATH";
            this.colPath.FieldName = "FileName";
            this.colPath.Name = "colPath";
            this.colPath.Visible = true;
            this.colPath.VisibleIndex = 0;
            // 
            // colModifiedDate
            // 
            this.colModifiedDate.Caption = "COLUMN_MODIFIED_DATE";
            this.colModifiedDate.FieldName = "ModifiedDate";
            this.colModifiedDate.Name = "colModifiedDate";
            this.colModifiedDate.Visible = true;
            this.colModifiedDate.VisibleIndex = 1;
            // 
            // colVersion
            // 
            this.colVersion.Caption = "COLUMN_VERSION";
            this.colVersion.FieldName = "Version";
            this.colVersion.Name = "colVersion";
            this.colVersion.Visible = true;
            this.colVersion.VisibleIndex = 2;
            // 
            // colChecksum
            // 
            this.colChecksum.Caption = "COLUMN_CHECKSUM";
            this.colChecksum.FieldName = "Checksum";
            this.colChecksum.Name = "colChecksum";
            this.colChecksum.Visible = true;
            this.colChecksum.VisibleIndex = 3;
            // 
            // AdditionalDetailsListView
            // 
            this.AdditionalDetailsListView.GridControl = this.mLogViewerControl;
            this.AdditionalDetailsListView.Name = "AdditionalDetailsListView";
            // 
            // LogMessagesView
            // 
            this.LogMessagesView.Appearance.OddRow.BackColor = System.Drawing.SystemColors.ControlLight;
            this.LogMessagesView.Appearance.OddRow.Options.UseBackColor = true;
            this.LogMessagesView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSeverityIcon,
            this.colTime,
            this.colCode,
            this.colMessage,
            this.colPhase,
            this.colDeploymentVersion,
            this.colHierarchyIcon,
            this.colSeverity});
            this.LogMessagesView.GridControl = this.mLogViewerControl;
            this.LogMessagesView.Name = "LogMessagesView";
            this.LogMessagesView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.LogMessagesView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.LogMessagesView.OptionsBehavior.AllowIncrementalSearch = true;
            this.LogMessagesView.OptionsDetail.AllowZoomDetail = false;
            this.LogMessagesView.OptionsMenu.EnableColumnMenu = false;
            this.LogMessagesView.OptionsMenu.EnableFooterMenu = false;
            this.LogMessagesView.OptionsMenu.EnableGroupPanelMenu = false;
            this.LogMessagesView.OptionsSelection.MultiSelect = true;
            this.LogMessagesView.OptionsView.EnableAppearanceOddRow = true;
            this.LogMessagesView.OptionsView.HeaderFilterButtonShowMode = DevExpress.XtraEditors.Controls.FilterButtonShowMode.Button;
            this.LogMessagesView.OptionsView.RowAutoHeight = true;
            this.LogMessagesView.OptionsView.ShowGroupPanel = false;
            this.LogMessagesView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colTime, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.LogMessagesView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.LogMessagesView_CustomDrawRowIndicator);
            this.LogMessagesView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.LogMessagesView_CustomDrawCell);
            this.LogMessagesView.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.LogMessagesView_CustomDrawGroupRow);
            this.LogMessagesView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.LogMessagesView_RowCellStyle);
            this.LogMessagesView.MasterRowExpanded += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(this.LogMessagesView_MasterRowExpanded);
            this.LogMessagesView.MasterRowCollapsed += new DevExpress.XtraGrid.Views.Grid.CustomMasterRowEventHandler(this.LogMessagesView_MasterRowCollapsed);
            this.LogMessagesView.MasterRowGetLevelDefaultView += new DevExpress.XtraGrid.Views.Grid.MasterRowGetLevelDefaultViewEventHandler(this.LogMessagesView_MasterRowGetLevelDefaultView);
            this.LogMessagesView.CustomColumnGroup += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.LogMessagesView_CustomColumnGroup);
            this.LogMessagesView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.LogMessagesView_FocusedRowChanged);
            this.LogMessagesView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.LogMessagesView_CustomColumnSort);
            this.LogMessagesView.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.LogMessagesView_CustomUnboundColumnData);
            this.LogMessagesView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.LogMessagesView_KeyUp);
            this.LogMessagesView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.LogMessagesView_MouseUp);
            this.LogMessagesView.RowCountChanged += new System.EventHandler(this.LogMessagesView_RowCountChanged);
            // 
            // colSeverityIcon
            // 
            this.colSeverityIcon.Caption = "COLUMN_SEVERITY";
            this.colSeverityIcon.ColumnEdit = this.severityPictureEdit;
            this.colSeverityIcon.FieldName = "SeverityImage";
            this.colSeverityIcon.FieldNameSortGroup = "SeverityString";
            this.colSeverityIcon.MinWidth = 22;
            this.colSeverityIcon.Name = "colSeverityIcon";
            this.colSeverityIcon.OptionsColumn.AllowEdit = false;
            this.colSeverityIcon.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colSeverityIcon.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colSeverityIcon.OptionsColumn.ReadOnly = true;
            this.colSeverityIcon.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.True;
            this.colSeverityIcon.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
            this.colSeverityIcon.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colSeverityIcon.Visible = true;
            this.colSeverityIcon.VisibleIndex = 0;
            this.colSeverityIcon.Width = 35;
            // 
            // severityPictureEdit
            // 
            this.severityPictureEdit.Name = "severityPictureEdit";
            this.severityPictureEdit.NullText = "   ";
            this.severityPictureEdit.PictureAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // colTime
            // 
            this.colTime.Caption = "COLUMN_TIME";
            this.colTime.DisplayFormat.FormatString = "d";
            this.colTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colTime.FieldName = "Time";
            this.colTime.Name = "colTime";
            this.colTime.OptionsColumn.ReadOnly = true;
            this.colTime.Width = 54;
            // 
            // colCode
            // 
            this.colCode.Caption = "COLUMN_ERROR_CODE";
            this.colCode.FieldName = "Code";
            this.colCode.Name = "colCode";
            this.colCode.OptionsColumn.ReadOnly = true;
            this.colCode.Visible = true;
            this.colCode.VisibleIndex = 1;
            this.colCode.Width = 61;
            // 
            // colMessage
            // 
            this.colMessage.Caption = "COLUMN_MESSAGE";
            this.colMessage.ColumnEdit = this.multiLineMemoEdit;
            this.colMessage.FieldName = "Message";
            this.colMessage.Name = "colMessage";
            this.colMessage.OptionsColumn.ReadOnly = true;
            this.colMessage.Visible = true;
            this.colMessage.VisibleIndex = 2;
            this.colMessage.Width = 456;
            // 
            // colPhase
            // 
            this.colPhase.Caption = "COLUMN_PHASE";
            this.colPhase.FieldName = "Phase";
            this.colPhase.Name = "colPhase";
            this.colPhase.OptionsColumn.ReadOnly = true;
            // 
            // colDeploymentVersion
            // 
            this.colDeploymentVersion.Caption = "COLUMN_DEPLOYMENT_VERSION";
            this.colDeploymentVersion.FieldName = "DeploymentVersion";
            this.colDeploymentVersion.Name = "colDeploymentVersion";
            this.colDeploymentVersion.OptionsColumn.ReadOnly = true;
            // 
            // colHierarchyIcon
            // 
            this.colHierarchyIcon.Caption = "COLUMN_HIERARCHY";
            this.colHierarchyIcon.ColumnEdit = this.hierarchyPictureEdit;
            this.colHierarchyIcon.FieldName = "HierarchyImage";
            this.colHierarchyIcon.Name = "colHierarchyIcon";
            this.colHierarchyIcon.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colHierarchyIcon.Visible = true;
            this.colHierarchyIcon.VisibleIndex = 3;
            this.colHierarchyIcon.Width = 24;
            // 
            // hierarchyPictureEdit
            // 
            this.hierarchyPictureEdit.Name = "hierarchyPictureEdit";
            this.hierarchyPictureEdit.NullText = "   ";
            this.hierarchyPictureEdit.PictureAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // colSeverity
            // 
            this.colSeverity.Caption = "Severity";
            this.colSeverity.FieldName = "SeverityString";
            this.colSeverity.Name = "colSeverity";
            this.colSeverity.Width = 20;
            // 
            // toolTipController
            // 
            this.toolTipController.AutoPopDelay = 2147483646;
            this.toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipController_GetActiveObjectInfo);
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Name = "splitMain";
            this.splitMain.Panel1.Controls.Add(this.splitLogViewer);
            this.splitMain.Panel1.Text = "Panel1";
            this.splitMain.Panel2.Controls.Add(this.splitAdditionalInformation);
            this.splitMain.Panel2.Text = "Additional Information";
            this.splitMain.Size = new System.Drawing.Size(897, 447);
            this.splitMain.SplitterPosition = 596;
            this.splitMain.TabIndex = 1;
            // 
            // splitLogViewer
            // 
            this.splitLogViewer.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.splitLogViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitLogViewer.Horizontal = false;
            this.splitLogViewer.Location = new System.Drawing.Point(0, 0);
            this.splitLogViewer.Name = "splitLogViewer";
            this.splitLogViewer.Panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.splitLogViewer.Panel1.Controls.Add(this.pnlHeader);
            this.splitLogViewer.Panel1.MinSize = 70;
            this.splitLogViewer.Panel1.Text = "Header";
            this.splitLogViewer.Panel2.Controls.Add(this.mLogViewerControl);
            this.splitLogViewer.Panel2.Text = "Panel2";
            this.splitLogViewer.Size = new System.Drawing.Size(596, 447);
            this.splitLogViewer.SplitterPosition = 70;
            this.splitLogViewer.TabIndex = 1;
            this.splitLogViewer.Text = "Log Viewer Splitter";
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.txtBuildStatus);
            this.pnlHeader.Controls.Add(this.pnlBuildResult);
            this.pnlHeader.Controls.Add(this.pnlSaveClear);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(592, 66);
            this.pnlHeader.TabIndex = 0;
            // 
            // txtBuildStatus
            // 
            this.txtBuildStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtBuildStatus.Location = new System.Drawing.Point(187, 2);
            this.txtBuildStatus.Multiline = true;
            this.txtBuildStatus.Name = "txtBuildStatus";
            this.txtBuildStatus.ReadOnly = true;
            this.txtBuildStatus.Size = new System.Drawing.Size(301, 62);
            this.txtBuildStatus.TabIndex = 8;
            // 
            // pnlBuildResult
            // 
            this.pnlBuildResult.Controls.Add(this.lblEndTime);
            this.pnlBuildResult.Controls.Add(this.lblStartTime);
            this.pnlBuildResult.Controls.Add(this.lblBuildResult);
            this.pnlBuildResult.Controls.Add(this.picBuildResult);
            this.pnlBuildResult.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlBuildResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.pnlBuildResult.Location = new System.Drawing.Point(2, 2);
            this.pnlBuildResult.MinimumSize = new System.Drawing.Size(150, 0);
            this.pnlBuildResult.Name = "pnlBuildResult";
            this.pnlBuildResult.Size = new System.Drawing.Size(185, 62);
            this.pnlBuildResult.TabIndex = 7;
            // 
            // lblEndTime
            // 
            this.lblEndTime.AutoSize = true;
            this.lblEndTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblEndTime.Location = new System.Drawing.Point(61, 40);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.Size = new System.Drawing.Size(59, 13);
            this.lblEndTime.TabIndex = 2;
            this.lblEndTime.Text = "END_TIME";
            // 
            // lblStartTime
            // 
            this.lblStartTime.AutoSize = true;
            this.lblStartTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.lblStartTime.Location = new System.Drawing.Point(61, 21);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(68, 13);
            this.lblStartTime.TabIndex = 2;
            this.lblStartTime.Text = "START_TIME";
            // 
            // lblBuildResult
            // 
            this.lblBuildResult.AutoSize = true;
            this.lblBuildResult.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblBuildResult.Location = new System.Drawing.Point(61, 3);
            this.lblBuildResult.Name = "lblBuildResult";
            this.lblBuildResult.Size = new System.Drawing.Size(100, 13);
            this.lblBuildResult.TabIndex = 1;
            this.lblBuildResult.Text = "BUILD_RESULT";
            // 
            // picBuildResult
            // 
            this.picBuildResult.Location = new System.Drawing.Point(7, 3);
            this.picBuildResult.Name = "picBuildResult";
            this.picBuildResult.Size = new System.Drawing.Size(48, 48);
            this.picBuildResult.TabIndex = 0;
            this.picBuildResult.TabStop = false;
            // 
            // pnlSaveClear
            // 
            this.pnlSaveClear.Controls.Add(this.btnSaveLog);
            this.pnlSaveClear.Controls.Add(this.btnClearLog);
            this.pnlSaveClear.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlSaveClear.Location = new System.Drawing.Point(488, 2);
            this.pnlSaveClear.Name = "pnlSaveClear";
            this.pnlSaveClear.Size = new System.Drawing.Size(102, 62);
            this.pnlSaveClear.TabIndex = 6;
            // 
            // btnSaveLog
            // 
            this.btnSaveLog.DropDownControl = this.popupSave;
            this.btnSaveLog.Location = new System.Drawing.Point(0, 0);
            this.btnSaveLog.Name = "btnSaveLog";
            this.btnSaveLog.Size = new System.Drawing.Size(103, 23);
            this.btnSaveLog.TabIndex = 5;
            this.btnSaveLog.Text = "SAVE_LOG";
            this.btnSaveLog.Click += new System.EventHandler(this.btnSaveLog_Click);
            // 
            // popupSave
            // 
            this.popupSave.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.barSaveZip)});
            this.popupSave.Manager = this.popupBarManager;
            this.popupSave.Name = "popupSave";
            // 
            // barSave
            // 
            this.barSave.Caption = "SAVE_LOG";
            this.barSave.Id = 0;
            this.barSave.Name = "barSave";
            this.barSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barSave_ItemClick);
            // 
            // barSaveZip
            // 
            this.barSaveZip.Caption = "SAVE_LOG_AS_ZIP";
            this.barSaveZip.Id = 1;
            this.barSaveZip.Name = "barSaveZip";
            this.barSaveZip.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barSaveZip_ItemClick);
            // 
            // popupBarManager
            // 
            this.popupBarManager.DockControls.Add(this.barDockControlTop);
            this.popupBarManager.DockControls.Add(this.barDockControlBottom);
            this.popupBarManager.DockControls.Add(this.barDockControlLeft);
            this.popupBarManager.DockControls.Add(this.barDockControlRight);
            this.popupBarManager.Form = this;
            this.popupBarManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSave,
            this.barSaveZip});
            this.popupBarManager.MaxItemId = 2;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.popupBarManager;
            this.barDockControlTop.Size = new System.Drawing.Size(897, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 447);
            this.barDockControlBottom.Manager = this.popupBarManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(897, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.popupBarManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 447);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(897, 0);
            this.barDockControlRight.Manager = this.popupBarManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 447);
            // 
            // btnClearLog
            // 
            this.btnClearLog.Location = new System.Drawing.Point(0, 28);
            this.btnClearLog.Name = "btnClearLog";
            this.btnClearLog.Size = new System.Drawing.Size(102, 23);
            this.btnClearLog.TabIndex = 4;
            this.btnClearLog.Text = "CLEAR_LOG";
            this.btnClearLog.Click += new System.EventHandler(this.btnClearLog_Click);
            // 
            // splitAdditionalInformation
            // 
            this.splitAdditionalInformation.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.splitAdditionalInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitAdditionalInformation.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitAdditionalInformation.Horizontal = false;
            this.splitAdditionalInformation.Location = new System.Drawing.Point(0, 0);
            this.splitAdditionalInformation.Name = "splitAdditionalInformation";
            this.splitAdditionalInformation.Panel1.Controls.Add(this.grpHelp);
            this.splitAdditionalInformation.Panel2.Controls.Add(this.grpAdditionalHierarchy);
            this.splitAdditionalInformation.Size = new System.Drawing.Size(296, 447);
            this.splitAdditionalInformation.SplitterPosition = 188;
            this.splitAdditionalInformation.TabIndex = 0;
            // 
            // grpHelp
            // 
            this.grpHelp.Controls.Add(this.webBrowserHelp);
            this.grpHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpHelp.Location = new System.Drawing.Point(0, 0);
            this.grpHelp.Name = "grpHelp";
            this.grpHelp.Size = new System.Drawing.Size(296, 188);
            this.grpHelp.TabIndex = 1;
            this.grpHelp.TabStop = false;
            this.grpHelp.Text = "ADDITIONAL_HELP";
            // 
            // webBrowserHelp
            // 
            this.webBrowserHelp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowserHelp.Location = new System.Drawing.Point(3, 17);
            this.webBrowserHelp.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowserHelp.Name = "webBrowserHelp";
            this.webBrowserHelp.Size = new System.Drawing.Size(290, 168);
            this.webBrowserHelp.TabIndex = 0;
            this.webBrowserHelp.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowserHelp_Navigated);
            // 
            // grpAdditionalHierarchy
            // 
            this.grpAdditionalHierarchy.Controls.Add(this.treeDetails);
            this.grpAdditionalHierarchy.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpAdditionalHierarchy.Location = new System.Drawing.Point(0, 0);
            this.grpAdditionalHierarchy.Name = "grpAdditionalHierarchy";
            this.grpAdditionalHierarchy.Size = new System.Drawing.Size(296, 254);
            this.grpAdditionalHierarchy.TabIndex = 1;
            this.grpAdditionalHierarchy.TabStop = false;
            this.grpAdditionalHierarchy.Text = "ADDITIONAL_HIERARCHY";
            // 
            // treeDetails
            // 
            this.treeDetails.Appearance.Empty.BackColor = System.Drawing.Color.FromArgb(255, 255, 235);
            this.treeDetails.Appearance.Empty.Options.UseBackColor = true;
            this.treeDetails.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colNodeValue});
            this.treeDetails.CustomizationFormBounds = new System.Drawing.Rectangle(785, 313, 250, 200);
            this.treeDetails.DataSource = this.dependencyNodeBindingSource;
            this.treeDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeDetails.Location = new System.Drawing.Point(3, 17);
            this.treeDetails.Name = "treeDetails";
            this.treeDetails.OptionsView.ShowColumns = false;
            this.treeDetails.Size = new System.Drawing.Size(290, 234);
            this.treeDetails.TabIndex = 0;
            this.treeDetails.ToolTipController = this.toolTipController;
            this.treeDetails.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.treeDetails_AfterExpand);
            this.treeDetails.ShownEditor += new System.EventHandler(this.treeDetails_ShownEditor);
            // 
            // colNodeValue
            // 
            this.colNodeValue.FieldName = "NodeValue";
            this.colNodeValue.Name = "colNodeValue";
            this.colNodeValue.OptionsColumn.AllowSort = false;
            this.colNodeValue.OptionsColumn.ReadOnly = true;
            this.colNodeValue.OptionsFilter.AllowAutoFilter = false;
            this.colNodeValue.OptionsFilter.AllowFilter = false;
            this.colNodeValue.Visible = true;
            this.colNodeValue.VisibleIndex = 0;
            // 
            // dependencyNodeBindingSource
            // 
            this.dependencyNodeBindingSource.DataSource = typeof(MessageTreeNode);
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.groupByMenuItem,
            this.goToLocationMenuItem,
            this.copyXMLMenuItem,
            this.copyStringMenuItem,
            this.expandAllMenuItem,
            this.collapseAllMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(169, 136);
            // 
            // groupByMenuItem
            // 
            this.groupByMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.groupBySeverityMenuItem,
            this.groupByCodeMenuItem,
            this.groupByMessageMenuItem,
            this.groupByPhaseMenuItem,
            this.groupByDeploymentVersionMenuItem,
            this.groupBySeparator,
            this.removeGroupByMenuItem});
            this.groupByMenuItem.Image = DeploymentUtilityUtil.Properties.Resources.edit_group_by;
            this.groupByMenuItem.Name = "groupByMenuItem";
            this.groupByMenuItem.Size = new System.Drawing.Size(168, 22);
            this.groupByMenuItem.Text = "GROUP_BY";
            // 
            // groupBySeverityMenuItem
            // 
            this.groupBySeverityMenuItem.Name = "groupBySeverityMenuItem";
            this.groupBySeverityMenuItem.Size = new System.Drawing.Size(265, 22);
            this.groupBySeverityMenuItem.Text = "GROUP_BY_SEVERITY";
            this.groupBySeverityMenuItem.Click += new System.EventHandler(this.groupBySeverityMenuItem_Click);
            // 
            // groupByCodeMenuItem
            // 
            this.groupByCodeMenuItem.Name = "groupByCodeMenuItem";
            this.groupByCodeMenuItem.Size = new System.Drawing.Size(265, 22);
            this.groupByCodeMenuItem.Text = "GROUP_BY_CODE";
            this.groupByCodeMenuItem.Click += new System.EventHandler(this.groupByCodeMenuItem_Click);
            // 
            // groupByMessageMenuItem
            // 
            this.groupByMessageMenuItem.Name = "groupByMessageMenuItem";
            this.groupByMessageMenuItem.Size = new System.Drawing.Size(265, 22);
            this.groupByMessageMenuItem.Text = "GROUP_BY_MESSAGE";
            this.groupByMessageMenuItem.Click += new System.EventHandler(this.groupByMessage_Click);
            // 
            // groupByPhaseMenuItem
            // 
            this.groupByPhaseMenuItem.Name = "groupByPhaseMenuItem";
            this.groupByPhaseMenuItem.Size = new System.Drawing.Size(265, 22);
            this.groupByPhaseMenuItem.Text = "GROUP_BY_PHASE";
            this.groupByPhaseMenuItem.Click += new System.EventHandler(this.groupByPhaseMenuItem_Click);
            // 
            // groupByDeploymentVersionMenuItem
            // 
            this.groupByDeploymentVersionMenuItem.Name = "groupByDeploymentVersionMenuItem";
            this.groupByDeploymentVersionMenuItem.Size = new System.Drawing.Size(265, 22);
            this.groupByDeploymentVersionMenuItem.Text = "GROUP_BY_DEPLOYMENT_VERSION";
            this.groupByDeploymentVersionMenuItem.Click += new System.EventHandler(this.groupByDeploymentVersionMenuItem_Click);
            // 
            // groupBySeparator
            // 
            this.groupBySeparator.Name = "groupBySeparator";
            this.groupBySeparator.Size = new System.Drawing.Size(262, 6);
            // 
            // removeGroupByMenuItem
            // 
            this.removeGroupByMenuItem.Name = "removeGroupByMenuItem";
            this.removeGroupByMenuItem.Size = new System.Drawing.Size(265, 22);
            this.removeGroupByMenuItem.Text = "REMOVE_GROUP_BY";
            this.removeGroupByMenuItem.Click += new System.EventHandler(this.removeGroupByMenuItem_Click);
            // 
            // goToLocationMenuItem
            // 
            this.goToLocationMenuItem.Image = DeploymentUtilityUtil.Properties.Resources.edit_goto;
            this.goToLocationMenuItem.Name = "goToLocationMenuItem";
            this.goToLocationMenuItem.Size = new System.Drawing.Size(168, 22);
            this.goToLocationMenuItem.Text = "GOTO_LOCATION";
            // 
            // copyXMLMenuItem
            // 
            this.copyXMLMenuItem.Image = DeploymentUtilityUtil.Properties.Resources.edit_copy_xml;
            this.copyXMLMenuItem.Name = "copyXMLMenuItem";
            this.copyXMLMenuItem.Size = new System.Drawing.Size(168, 22);
            this.copyXMLMenuItem.Text = "COPY_XML";
            this.copyXMLMenuItem.Click += new System.EventHandler(this.copyMenuItem_Click);
            // 
            // copyStringMenuItem
            // 
            this.copyStringMenuItem.Image = DeploymentUtilityUtil.Properties.Resources.edit_copy;
            this.copyStringMenuItem.Name = "copyStringMenuItem";
            this.copyStringMenuItem.Size = new System.Drawing.Size(168, 22);
            this.copyStringMenuItem.Text = "COPY";
            this.copyStringMenuItem.Click += new System.EventHandler(this.copyStringMenuItem_Click);
            // 
            // expandAllMenuItem
            // 
            this.expandAllMenuItem.Image = DeploymentUtilityUtil.Properties.Resources.expand_all;
            this.expandAllMenuItem.Name = "expandAllMenuItem";
            this.expandAllMenuItem.Size = new System.Drawing.Size(168, 22);
            this.expandAllMenuItem.Text = "EXPAND_ALL";
            this.expandAllMenuItem.Click += new System.EventHandler(this.expandAllMenuItem_Click);
            // 
            // collapseAllMenuItem
            // 
            this.collapseAllMenuItem.Image = DeploymentUtilityUtil.Properties.Resources.collapse_all;
            this.collapseAllMenuItem.Name = "collapseAllMenuItem";
            this.collapseAllMenuItem.Size = new System.Drawing.Size(168, 22);
            this.collapseAllMenuItem.Text = "COLLAPSE_ALL";
            this.collapseAllMenuItem.Click += new System.EventHandler(this.collapseAllMenuItem_Click);
            // 
            // LogViewerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "LogViewerControl";
            this.Size = new System.Drawing.Size(897, 447);
            ((System.ComponentModel.ISupportInitialize)(this.AdditionalDataListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.multiLineMemoEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLogViewerControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logMessageListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BuildInfoView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PatchFilesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ErrorClusterView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SequenceLocationView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.InstallersView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SummaryView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IncludedFilesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AdditionalDetailsListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LogMessagesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.severityPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hierarchyPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitLogViewer)).EndInit();
            this.splitLogViewer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnlHeader)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlBuildResult.ResumeLayout(false);
            this.pnlBuildResult.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBuildResult)).EndInit();
            this.pnlSaveClear.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.popupSave)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupBarManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitAdditionalInformation)).EndInit();
            this.splitAdditionalInformation.ResumeLayout(false);
            this.grpHelp.ResumeLayout(false);
            this.grpAdditionalHierarchy.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dependencyNodeBindingSource)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// Holds a single value of type T, set by the constructor and changeable afterwards.
        /// </summary>
        private class Wrapper<T>
        {
            public T Value { get; set; }

            public Wrapper(T value)
            {
                Value = value;
            }
        }
    }
}
