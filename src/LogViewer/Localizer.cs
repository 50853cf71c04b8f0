/*
 * Translates the visible text of a WinForms UI in place by walking controls, tool strips, legacy
 * menus, context menus and tray icons recursively, passing the same category down every branch.
 * For each non-empty Text it asks DeploymentUtilityHelper.MyEngine.GetResourceString for a
 * replacement and writes the replacement back only when the lookup's out flag comes back true;
 * otherwise the text is left as it was. The public entry points (LocalizeForm, LocalizeControls,
 * LocalizeMenu, LocalizeContextMenu, LocalizeNotifyIcon) hand off to private recursive helpers.
 * The class keeps no state, so one instance can be reused for any number of calls.
 */
using System.Windows.Forms;

namespace DeploymentUtilityUtil
{
    public class Localizer
    {
        /// <summary>
        /// Null items are skipped, so the `as ToolStripItem` casts in callers can yield null
        /// without failing, and any ToolStripDropDownItem has its children visited, so submenus of
        /// any depth are translated.
        /// </summary>
        private void LocalizeToolStripItem(ToolStripItem toolStripItem, string category)
        {
            if (toolStripItem != null)
            {
                if (toolStripItem.Text != null && toolStripItem.Text.Length > 0)
                {
                    object isSymbol;
                    string translatedtext = DeploymentUtilityHelper.MyEngine.GetResourceString(category, toolStripItem.Text, "", out isSymbol);
                    // The out value is unboxed to bool; when it is false the lookup result is
                    // discarded and the original text stays.
                    if ((bool)isSymbol)
                    {
                        toolStripItem.Text = translatedtext;
                    }
                }
                if (toolStripItem is ToolStripDropDownItem)
                {
                    foreach (var childToolStripItem in (toolStripItem as ToolStripDropDownItem).DropDownItems)
                    {
                        LocalizeToolStripItem(childToolStripItem as ToolStripItem, category);
                    }
                }
            }
        }

        private void LocalizeToolStrip(ToolStrip toolStrip, string category)
        {
            if (toolStrip != null)
            {
                // ToolStrip items are not part of the Controls collection, so they have to be
                // walked here rather than reached through LocalizeControls.
                foreach (var toolStripItem in toolStrip.Items)
                {
                    LocalizeToolStripItem(toolStripItem as ToolStripItem, category);
                }
            }
        }


        private void LocalizeControl(Control control, string category)
        {
            if (control == null)
                return;

            if (control.Text != null && control.Text.Length > 0)
            {
                object isSymbol;
                string translatedtext = DeploymentUtilityHelper.MyEngine.GetResourceString(category, control.Text, "", out isSymbol);
                if ((bool)isSymbol)
                {
                    control.Text = translatedtext;
                }
            }

            // TabControl returns right after its pages. Its Controls collection holds those same
            // pages, so falling through would look up each page's already translated text a second
            // time. It also skips the ToolStrip, LogViewerControl and context-menu steps below for
            // the TabControl itself.
            if (control is TabControl)
            {
                TabControl container = (TabControl)control;

                for (int i = 0; i < container.TabPages.Count; i++)
                {
                    LocalizeControl(container.TabPages[i], category);
                }
                return;
            }
            else if (control is ToolStripContainer)
            {
                var toolStripContainer = control as ToolStripContainer;

                LocalizeControl(toolStripContainer.TopToolStripPanel, category);
                LocalizeControl(toolStripContainer.LeftToolStripPanel, category);
                LocalizeControl(toolStripContainer.RightToolStripPanel, category);
                LocalizeControl(toolStripContainer.BottomToolStripPanel, category);
            }

            if (control is ToolStrip)
            {
                LocalizeToolStrip(control as ToolStrip, category);
            }
            
            // The control's own Localize method receives the category, and its children are still
            // walked afterwards by the steps below.
            if(control is LogViewerControl)
            {
                (control as LogViewerControl).Localize(category);
            }

            // A control with no context menu passes null here, which LocalizeToolStrip ignores.
            LocalizeToolStrip(control.ContextMenuStrip, category);

            LocalizeControls(control.Controls, category);
        }

        public void LocalizeControls(Control.ControlCollection controls, string category)
        {
            for (int i = 0; i < controls.Count; i++)
            {
                LocalizeControl(controls[i], category);
            }
        }

        /// <summary>
        /// The localizeMenu flag decides whether form.Menu, a legacy Menu tree rather than a
        /// ToolStrip, is translated before the caption and child controls.
        /// </summary>
        public void LocalizeForm(Form form, string category, bool localizeMenu)
        {
            if (localizeMenu)
            {
                LocalizeMenu(form.Menu, category);
            }

            if (form.Text.Length > 0)
            {
                object isSymbol;
                string translatedtext = DeploymentUtilityHelper.MyEngine.GetResourceString(category, form.Text, "", out isSymbol);
                if ((bool)isSymbol)
                {
                    form.Text = translatedtext;
                }
            }
            LocalizeControls(form.Controls, category);
        }

        /// <summary>
        /// Each MenuItem is itself a Menu, so the recursive call translates submenus at every
        /// depth. A null menu, as in a form without one, does nothing.
        /// </summary>
        public void LocalizeMenu(Menu menu, string category)
        {
            if (menu != null)
            {
                for (int i = 0; i < menu.MenuItems.Count; i++)
                {
                    if (menu.MenuItems[i].Text.Length != 0)
                    {
                        object isSymbol;
                        string translatedtext = DeploymentUtilityHelper.MyEngine.GetResourceString(category, menu.MenuItems[i].Text, "", out isSymbol);
                        if ((bool)isSymbol)
                        {
                            menu.MenuItems[i].Text = translatedtext;
                        }
                    }
                    LocalizeMenu(menu.MenuItems[i], category);
                }
            }
        }

        /// <summary>
        /// Only ToolStripMenuItem children are recursed here, which is narrower than
        /// LocalizeToolStripItem's ToolStripDropDownItem test. menuItem is not null-checked before
        /// its Text is read.
        /// </summary>
        private void LocalizeMenuItem(ToolStripItem menuItem, string category)
        {
            if (menuItem.Text.Length != 0)
            {
                object isSymbol;
                string translatedtext = DeploymentUtilityHelper.MyEngine.GetResourceString(category, menuItem.Text, "", out isSymbol);
                if ((bool)isSymbol)
                {
                    menuItem.Text = translatedtext;
                }
            }
            if (menuItem is ToolStripMenuItem)
            {
                foreach (ToolStripItem childMenuItem in ((ToolStripMenuItem)menuItem).DropDownItems)
                {
                    LocalizeMenuItem(childMenuItem, category);
                }
            }
        }

        public void LocalizeContextMenu(ContextMenuStrip menu, string category)
        {
            if (menu != null)
            {
                foreach (var menuItem in menu.Items)
                {
                    LocalizeMenuItem(menuItem as ToolStripItem, category);
                }
            }
        }

        /// <summary>
        /// NotifyIcon is not a Control, so its tooltip text and its ContextMenuStrip have to be
        /// handled on their own.
        /// </summary>
        public void LocalizeNotifyIcon(NotifyIcon icon, string category)
        {
            if (icon != null)
            {
                if (icon.Text != null && icon.Text.Length > 0)
                {
                    object isSymbol;
                    string translatedtext = DeploymentUtilityHelper.MyEngine.GetResourceString(category, icon.Text, "", out isSymbol);
                    if ((bool)isSymbol)
                    {
                        icon.Text = translatedtext;
                    }
                }

                LocalizeContextMenu(icon.ContextMenuStrip, category);
            }
        }
    }
}
