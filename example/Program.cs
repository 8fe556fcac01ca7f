// The example does Outlook's part: it loads the add-in into the stand-in Outlook from stubs/, shows a window with
// Outlook's menu bar and, after each command, writes the Contacts subfolders and their contacts to standard output.
using System;
using System.Linq;
using System.Windows.Forms;
using Office = Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace MelroVo {
    static class Program {
        [STAThread]
        static void Main() {
            Outlook.Application outlook = new Outlook.Application();
            // Loaded before the window is built, so the button the add-in puts on Tools at startup
            // is already in the menu bar read below.
            outlook.LoadAddIn(new ThisAddIn());

            // Outlook's explorer: a menu for each popup of its menu bar, an item for each button
            Form explorer = new Form { Text = "Outlook", MainMenuStrip = new MenuStrip() };
            foreach (Office.CommandBarPopup popup in outlook.ActiveExplorer().CommandBars.ActiveMenuBar.Controls) {
                ToolStripMenuItem menu = new ToolStripMenuItem(popup.Caption);
                foreach (Office.CommandBarButton button in popup.Controls.OfType<Office.CommandBarButton>()) {
                    // Each pass has its own button variable, so each menu item clicks its own
                    // button.
                    menu.DropDownItems.Add(button.Caption, null, (s, e) => {
                        button.Execute();
                        ShowContacts(outlook);
                    });
                }
                explorer.MainMenuStrip.Items.Add(menu);
            }
            explorer.Controls.Add(explorer.MainMenuStrip);
            Application.Run(explorer);
            // Runs after the window closes, so each loaded add-in gets its shutdown.
            outlook.Quit();
        }

        // Each Contacts subfolder as Outlook's folder list shows it, then its contacts, one a line
        static void ShowContacts(Outlook.Application outlook) {
            foreach (Outlook.Folder folder in outlook.GetNamespace("MAPI").GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts).Folders) {
                // The count shows only for folders set to total count, as the import sets its
                // folders.
                Console.WriteLine(folder.ShowItemCount == Outlook.OlShowItemCount.olShowTotalItemCount ? folder.Name + " [" + folder.Items.Count + "]" : folder.Name);
                foreach (Outlook.ContactItem c in folder.Items) {
                    Console.WriteLine("  " + string.Join(" | ", c.Title, c.FirstName, c.MiddleName, c.LastName, c.CompanyName, c.JobTitle, c.Department, c.Email1Address,
                        c.HomeAddressStreet, c.HomeAddressCity, c.HomeAddressState, c.HomeAddressPostalCode, c.HomeTelephoneNumber, c.Home2TelephoneNumber,
                        (c.Body ?? "").Replace(Environment.NewLine, " / ")));
                }
            }
        }
    }
}
