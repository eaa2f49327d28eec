/*
 * Creates a TabPage with the given name and title and puts a new T in it, docked to fill the page.
 * The page is added to the TabControl, and the new control is returned so the caller can set it
 * up.
 */
using System.Windows.Forms;

namespace Migrant
{
    public static class TabPageTools
    {
        public static T AddPage<T>(TabControl pages, string name, string title) where T : Control, new()
        {
            var page = new TabPage
                {
                    Name = name,
                    Text = title,
                    UseVisualStyleBackColor = true,
                };
            var control = new T { Dock = DockStyle.Fill };
            page.Controls.Add(control);
            pages.Controls.Add(page);
            return control;
        }
    }
}
