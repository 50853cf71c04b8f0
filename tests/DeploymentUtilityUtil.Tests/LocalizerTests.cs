/*
 * Checks that Localizer replaces text which is a DISTRIBUTION_WIZARD_LOG symbol with its
 * translation. It covers a form's caption, its MainMenu items at every depth, its child controls,
 * a ContextMenuStrip, and a NotifyIcon together with that icon's own strip. Text that is not a
 * symbol must stay as it was. The static engine is assigned before the Localizer is built.
 */
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using Xunit;

namespace DeploymentUtilityUtil.Tests
{
    public class LocalizerTests
    {
        private const string Category = "DISTRIBUTION_WIZARD_LOG";

        [Fact]
        public void LocalizesTheSymbolsOfAHostsFormMenusAndNotifyIcon()
        {
            DeploymentUtilityHelper.MyEngine = new Engine();
            Localizer localizer = new Localizer();
            using (Form form = new Form { Text = "SAVE_LOG" })
            using (ContextMenuStrip contextMenu = new ContextMenuStrip())
            using (NotifyIcon icon = new NotifyIcon { Text = "CLEAR_LOG" })
            {
                // The nested item checks that localizing reaches submenus, not only top-level
                // items.
                form.Menu = new MainMenu(new[] { new MenuItem("GROUP_BY", new[] { new MenuItem("EXPAND_ALL") }) });
                Label symbol = new Label { Text = "COPY" };
                // Guards the rule that text which is not a known symbol is left untouched.
                Label plain = new Label { Text = "not a symbol" };
                form.Controls.AddRange(new Control[] { symbol, plain });
                contextMenu.Items.Add("COPY_XML");
                icon.ContextMenuStrip = new ContextMenuStrip();
                icon.ContextMenuStrip.Items.Add("COLLAPSE_ALL");

                localizer.LocalizeForm(form, Category, true);
                localizer.LocalizeContextMenu(contextMenu, Category);
                localizer.LocalizeNotifyIcon(icon, Category);

                Assert.Equal("Save Log", form.Text);
                Assert.Equal("Group By", form.Menu.MenuItems[0].Text);
                Assert.Equal("Expand All", form.Menu.MenuItems[0].MenuItems[0].Text);
                Assert.Equal("Copy", symbol.Text);
                Assert.Equal("not a symbol", plain.Text);
                // The expected strings are the translations, not reformatted symbols; "COPY_XML"
                // becomes "Copy as XML".
                Assert.Equal("Copy as XML", contextMenu.Items[0].Text);
                Assert.Equal("Clear Log", icon.Text);
                Assert.Equal("Collapse All", icon.ContextMenuStrip.Items[0].Text);
            }
        }
    }
}
