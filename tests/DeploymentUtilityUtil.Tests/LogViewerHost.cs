/*
 * Test fixture that hosts a LogViewerPanel in a shown 1000x600 form, initialized with the test
 * assembly's location. It finds the grid, main view and inner LogViewerControl by searching the
 * control tree. Log sends messages through the panel's own handler, as logging does at run time.
 * Clicks are simulated by calling Control's protected OnMouseDown and OnMouseUp through
 * reflection, and the context menu is read from the control's private contextMenu field. The
 * assembly attribute turns off parallel tests, since tests share the static
 * DeploymentUtilityHelper.MyEngine and live forms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DeploymentUtilityUtil;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using NationalInstruments.TestStand.Interop.API;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DeploymentUtilityUtil.Tests
{
    /// <summary>
    /// A LogViewerPanel hosted in a shown form, as the deployment utility hosts it.
    /// </summary>
    public sealed class LogViewerHost : IDisposable
    {
        public const string Version = "1.0.0";

        /// <summary>
        /// The engine is set before the panel is created. Show followed by DoEvents processes
        /// pending messages, so the form has laid out before tests measure grid geometry.
        /// </summary>
        public LogViewerHost()
        {
            DeploymentUtilityHelper.MyEngine = new Engine();
            Form = new Form { Width = 1000, Height = 600 };
            Panel = new LogViewerPanel { Dock = DockStyle.Fill };
            Form.Controls.Add(Panel);
            Panel.InitializeControl(typeof(LogViewerHost).Assembly.Location);
            Form.Show();
            Application.DoEvents();
        }

        public Form Form { get; private set; }

        public LogViewerPanel Panel { get; private set; }

        public GridControl Grid
        {
            // Searched on every access, not cached.
            get { return Find<GridControl>(Panel); }
        }

        public GridView MainView
        {
            get { return (GridView)Grid.MainView; }
        }

        public LogViewerControl Control
        {
            get { return Find<LogViewerControl>(Panel); }
        }

        /// <summary>
        /// Fills in a fixed context, the Build phase and Version, so tests state only severity,
        /// code and text.
        /// </summary>
        public LogMessage Log(LoggingSeverity severity, int code, string message)
        {
            return Log(new LogMessage(severity, code, message, "context", DeploymentPhase.Build, Version));
        }

        public T Log<T>(T logMessage) where T : LogMessage
        {
            Panel.MyLogMessageHandler.Log(logMessage);
            return logMessage;
        }

        /// <summary>
        /// The item of the control's context menu with the given name.
        /// </summary>
        public ToolStripItem MenuItem(string name)
        {
            // Reflection on the private field name, so renaming that field breaks every test using
            // MenuItem.
            ContextMenuStrip menu = (ContextMenuStrip)typeof(LogViewerControl).GetField("contextMenu", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Control);
            // Searches submenus as well; Single throws if no item, or more than one, has the name.
            return Items(menu.Items).Single(item => item.Name == name);
        }

        /// <summary>
        /// Right-clicks a row of a view of the grid, which opens the control's context menu for it.
        /// </summary>
        public void RightClick(GridView view, int rowHandle)
        {
            // Probes the grid's vertical centre line every 2 pixels; a height of 400 tries y = 0,
            // 2, …, 398. First throws if no probe lands in a cell of that row, for example a row
            // scrolled out of view.
            Point point = Enumerable.Range(0, Grid.ClientSize.Height / 2).Select(step => new Point(Grid.ClientSize.Width / 2, step * 2))
                .First(candidate => view.CalcHitInfo(candidate).InRowCell && view.CalcHitInfo(candidate).RowHandle == rowHandle);
            Click(Grid, point, MouseButtons.Right);
        }

        private static IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            // Flattens the menu depth-first, yielding each item before its drop-down items.
            return items.Cast<ToolStripItem>().SelectMany(item => new[] { item }.Concat(item is ToolStripMenuItem ? Items(((ToolStripMenuItem)item).DropDownItems) : new ToolStripItem[0]));
        }

        /// <summary>
        /// Presses and releases a mouse button over a control, as a user does.
        /// </summary>
        public static void Click(Control control, Point point, MouseButtons button = MouseButtons.Left, int clicks = 1)
        {
            // The same arguments, with wheel delta 0, serve both the press and the release.
            MouseEventArgs e = new MouseEventArgs(button, clicks, point.X, point.Y, 0);
            Invoke(control, "OnMouseDown", e);
            Invoke(control, "OnMouseUp", e);
        }

        public static void Invoke(Control control, string method, EventArgs e)
        {
            // The lookup is on typeof(Control) to reach the protected base method; invoking it
            // still dispatches to any override in the control.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        public static T Find<T>(Control parent) where T : Control
        {
            // Checks the direct children of type T first, then recurses into each child in order;
            // returns null if none is found.
            return parent.Controls.OfType<T>().FirstOrDefault()
                ?? parent.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(found => found != null);
        }

        public void Dispose()
        {
            // Disposing the form also disposes the panel and every control in it.
            Form.Dispose();
        }
    }
}
