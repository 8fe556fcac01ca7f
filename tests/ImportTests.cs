using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using Office = Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace MelroVo {
    // Each test loads the add-in into the stand-in Outlook as Outlook does, clicks its menu item and answers the
    // dialogs that the add-in opens, in turn, as a user would.
    public class ImportTests {
        /// <summary>
        /// The header tail shared by every CSV here: 18 columns. Each test prepends its file type's
        /// own leading columns, such as status.
        /// </summary>
        const string Columns = "name.title,name.firstName,name.middleInitial,name.lastName,onlineInfo.email,address.line1,address.line2,address.city,address.state,address.zip,"
            + "phone1.areaCode,phone1.number,phone1.extension,phone1.comment,phone2.areaCode,phone2.number,phone2.extension,phone2.comment";
        /// <summary>
        /// Created once, when the class is first used, and shared by all tests; Choose writes each
        /// file here under its given name, so a later write of the same name replaces the earlier
        /// file.
        /// </summary>
        static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "MelroVo.Tests")).FullName;
        /// <summary>
        /// xUnit makes a new ImportTests for each test, so each test starts with an empty list,
        /// which only the answers that Message returns fill.
        /// </summary>
        readonly List<string> messages = new List<string>();

        static Outlook.Application Start(ThisAddIn addIn) {
            Outlook.Application outlook = new Outlook.Application();
            // Wrapped in Answering with no answers, so any dialog opened during load is closed by
            // the timer and then fails the count assertion.
            Answering(() => outlook.LoadAddIn(addIn));
            return outlook;
        }

        static Office.CommandBarPopup Tools(Outlook.Application outlook) {
            // Single throws unless exactly one top-level popup is captioned &Tools, so a missing
            // or doubled Tools menu fails here.
            return outlook.ActiveExplorer().CommandBars.ActiveMenuBar.Controls.Cast<Office.CommandBarControl>().OfType<Office.CommandBarPopup>().Single(c => c.Caption == "&Tools");
        }

        // Runs the action while a timer answers each dialog that it opens with the next answer; one too many is closed
        static void Answering(Action action, params Action<Form>[] answers) {
            Queue<Action<Form>> queue = new Queue<Action<Form>>(answers);
            List<Form> answered = new List<Form>();
            // Tick only fires while a message loop runs, which here is the loop of a modal dialog
            // shown by action; every 100 ms it looks for a new dialog.
            using (Timer timer = new Timer { Interval = 100 }) {
                timer.Tick += (s, e) => {
                    // The answered list keeps a dialog that is still closing from being answered
                    // again on a later tick.
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && !answered.Contains(f));
                    if (dialog != null) {
                        // Once the queue is empty, an extra dialog is closed rather than left
                        // blocking, but still counted, so the assertion after the action fails.
                        answered.Add(dialog);
                        (queue.Count > 0 ? queue.Dequeue() : f => f.Close())(dialog);
                    }
                };
                timer.Start();
                // Runs synchronously and returns only after every dialog it opened has been
                // closed.
                action();
            }
            // Fewer dialogs than answers means an answer went unused; more means one was closed by
            // default.
            Assert.Equal(answers.Length, answered.Count);
        }

        // Clicks Tools > Import Solbetro Contacts
        static void Click(Outlook.Application outlook, params Action<Form>[] answers) {
            // Execute raises the button's Click event, as a user's click would.
            Office.CommandBarButton button = Tools(outlook).Controls.Cast<Office.CommandBarControl>().OfType<Office.CommandBarButton>().Single(c => c.Caption == "Import Solbetro Contacts");
            Answering(button.Execute, answers);
        }

        static Action<Form> Choose(string fileName, string csv) {
            string path = Path.Combine(Folder, fileName);
            // The file is written when the answer is built, before the click, not when the dialog
            // appears.
            File.WriteAllText(path, csv);
            return dialog => {
                // The file dialog's one editable combo box, with DropDown style, takes the full
                // path; pressing Open then accepts it.
                dialog.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Press(dialog, "Open");
            };
        }

        static void Press(Form dialog, string button) {
            // PerformClick raises the button's Click; Single fails if no button or more than one
            // has that text.
            dialog.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
        }

        // Notes the message box's title and text, then presses OK
        Action<Form> Message() {
            return dialog => {
                // The text is read by reflection from the message box's private instance field
                // msgbox_text. An empty title gives a line starting with ": ", as in the
                // invalid-filename test.
                messages.Add(dialog.Text + ": " + dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog));
                Press(dialog, "OK");
            };
        }

        static Outlook.Folder[] Subfolders(Outlook.Application outlook) {
            return outlook.GetNamespace("MAPI").GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts).Folders.Cast<Outlook.Folder>().ToArray();
        }

        // The contacts of the one folder of that name, each with every field that the imports set
        static string[] Contacts(Outlook.Application outlook, string folderName) {
            // Fields are joined in a fixed order, so an unset field leaves an empty slot: 15
            // fields give 14 separators, as in "Mr|Bob||Dole|||||||||||".
            return Subfolders(outlook).Single(f => f.Name == folderName).Items.Cast<Outlook.ContactItem>().Select(c => string.Join("|", c.Title, c.FirstName, c.MiddleName, c.LastName,
                c.CompanyName, c.JobTitle, c.Department, c.Email1Address, c.HomeAddressStreet, c.HomeAddressCity, c.HomeAddressState, c.HomeAddressPostalCode,
                c.HomeTelephoneNumber, c.Home2TelephoneNumber, c.Body)).ToArray();
        }

        [Fact]
        public void LoadPutsTheMenuItemIntoToolsOnceAndUnloads() {
            ThisAddIn addIn = new ThisAddIn();
            Outlook.Application outlook = Start(addIn);
            // A second add-in is loaded too, yet the assertion below expects Tools to hold exactly
            // one item.
            Answering(() => outlook.LoadAddIn(new ThisAddIn()));
            Assert.Equal(new[] { "Import Solbetro Contacts" }, Tools(outlook).Controls.Cast<Office.CommandBarControl>().Select(c => c.Caption));

            // the click opens the file dialog; Cancel imports nothing
            Click(outlook, dialog => Press(dialog, "Cancel"));
            // Cancel in the file dialog leaves no subfolder created.
            Assert.Empty(Subfolders(outlook));

            bool shutdown = false;
            addIn.Shutdown += (s, e) => shutdown = true;
            // Quit calls OnShutdown on each loaded add-in, which raises the handler added above.
            outlook.Quit();
            Assert.True(shutdown);
        }

        [Fact]
        public void AnotherFileNameShowsTheValidNamesAndImportsNothing() {
            Outlook.Application outlook = Start(new ThisAddIn());
            // An unknown file name gets one message box and no folder.
            Click(outlook, Choose("contacts.csv", "status," + Columns + "\nactive,,Ann,,Carter,,,,,,,,,,,,,,,\n"), Message());
            Assert.Equal(new[] { ": Invalid filename.  Valid filenames are: " + Environment.NewLine + "caregivers.csv" + Environment.NewLine + "clients.csv"
                + Environment.NewLine + "customers.csv" + Environment.NewLine + "referrers.csv" }, messages);
            Assert.Empty(Subfolders(outlook));
        }

        [Fact]
        public void CaregiversImportsActiveRowsWithTheirNumberAddressAndPhones() {
            Outlook.Application outlook = Start(new ThisAddIn());
            // CG-7 is active and CG-9 has an empty status; both are imported, while the inactive
            // CG-8 is not. The caregiver number lands in JobTitle.
            Click(outlook, Choose("caregivers.csv", "status,hire.caregiverNumber," + Columns + "\n"
                + "active,CG-7,Ms,Ann,B,Carter,ann@example.com,1 Elm St,Apt 2,Springfield,IL,62701,217,555-0100,12,evenings,,555-0199,,\n"
                + "inactive,CG-8,Mr,Bob,,Dole,,,,,,,,,,,,,,\n"
                + ",CG-9,,Cy,,Eve,,9 Oak Rd,,Salem,OR,97301,,555-0111,,,,,,\n"));
            // Area 217, number 555-0100, extension 12 and comment evenings become "(217) 555-0100
            // x12, evenings". The two address lines join with ", ", and a phone2 with only a
            // number gives just "555-0199".
            Assert.Equal(new[] {
                "Ms|Ann|B|Carter||CG-7||ann@example.com|1 Elm St, Apt 2|Springfield|IL|62701|(217) 555-0100 x12, evenings|555-0199|",
                "|Cy||Eve||CG-9|||9 Oak Rd|Salem|OR|97301|555-0111||" }, Contacts(outlook, "Solbetro Caregivers"));
        }

        [Fact]
        public void ClientsImportsActiveRowsWithoutAJobTitle() {
            Outlook.Application outlook = Start(new ThisAddIn());
            Click(outlook, Choose("clients.csv", "status," + Columns + "\n"
                + "inactive,Mr,Bob,,Dole,,,,,,,,,,,,,,\n"
                + "active,Ms,Ann,B,Carter,ann@example.com,1 Elm St,,Springfield,IL,62701,,,,,555,0199,7,cell\n"));
            // JobTitle stays empty. An all-empty phone1 leaves HomeTelephoneNumber empty, while
            // phone2 fills Home2TelephoneNumber.
            Assert.Equal(new[] { "Ms|Ann|B|Carter||||ann@example.com|1 Elm St|Springfield|IL|62701||(555) 0199 x7, cell|" }, Contacts(outlook, "Solbetro Clients"));
        }

        [Fact]
        public void CustomersImportsEveryRow() {
            Outlook.Application outlook = Start(new ThisAddIn());
            Click(outlook, Choose("customers.csv", "status," + Columns + "\n"
                + "inactive,Mr,Bob,,Dole,,,,,,,,,,,,,,\n"
                + ",,Ann,,Carter,,,,,,,,,,,,,,\n"));
            // Both rows are kept in file order, the inactive one included.
            Assert.Equal(new[] { "Mr|Bob||Dole|||||||||||", "|Ann||Carter|||||||||||" }, Contacts(outlook, "Solbetro Customers"));
        }

        [Fact]
        public void ReferrersImportsCompaniesAndPeopleWithTheirNotes() {
            Outlook.Application outlook = Start(new ThisAddIn());
            Click(outlook, Choose("referrers.csv", "person.isCompany,name.companyName,type,name.extraID,person.comment,clientsReferredNames," + Columns + "\n"
                + "TRUE,Acme Care,Agency,R-1,Calls weekly,\"Ann Carter, Bob Dole\",Mr,Bob,,Dole,,,,,,,,,,,,,,\n"
                + "FALSE,Acme Care,Doctor,R-2,Retired,,Dr,Cy,,Eve,,,,,,,,,,,,,,\n"
                + "FALSE,,Nurse,,,Ann Carter,,Di,,Fox,,,,,,,,,,,,,,\n"));
            // The company row sets CompanyName and no person name, though it names Mr Bob Dole;
            // the person row at Acme Care gets no CompanyName. extraID fills JobTitle and type
            // fills Department. Body holds a "Comment: " line and a "Referred Names: " line,
            // joined by a newline, each only when its field is set.
            Assert.Equal(new[] {
                "||||Acme Care|R-1|Agency||||||||Comment: Calls weekly" + Environment.NewLine + "Referred Names: Ann Carter, Bob Dole",
                "Dr|Cy||Eve||R-2|Doctor||||||||Comment: Retired",
                "|Di||Fox|||Nurse||||||||Referred Names: Ann Carter" }, Contacts(outlook, "Solbetro Referrers"));
        }

        [Fact]
        public void ImportingAgainReplacesTheFolderContents() {
            Outlook.Application outlook = Start(new ThisAddIn());
            Click(outlook, Choose("clients.csv", "status," + Columns + "\n,,Ann,,Carter,,,,,,,,,,,,,,\n,,Bob,,Dole,,,,,,,,,,,,,,\n"));
            Click(outlook, Choose("customers.csv", "status," + Columns + "\n,,Cy,,Eve,,,,,,,,,,,,,,\n"));
            Click(outlook, Choose("clients.csv", "status," + Columns + "\n,,Di,,Fox,,,,,,,,,,,,,,\n"));
            // The second clients import leaves only Di Fox, and the customers import between them
            // is untouched.
            Assert.Equal(new[] { "|Di||Fox|||||||||||" }, Contacts(outlook, "Solbetro Clients"));
            Assert.Equal(new[] { "|Cy||Eve|||||||||||" }, Contacts(outlook, "Solbetro Customers"));
            // Every subfolder is set to show its total item count.
            Assert.All(Subfolders(outlook), f => Assert.Equal(Outlook.OlShowItemCount.olShowTotalItemCount, f.ShowItemCount));
            // No contact stays in the default Contacts folder itself; each saved contact was moved
            // into a subfolder.
            Assert.Equal(0, outlook.GetNamespace("MAPI").GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts).Items.Count);
        }

        [Fact]
        public void FailuresShowTheInnermostMessageAsAnError() {
            Outlook.Application outlook = Start(new ThisAddIn());
            // A clients file lacking name.title makes the CSV reader throw, and the add-in shows
            // that message under the title Error. Record 2 is the data row after the header.
            Click(outlook, Choose("clients.csv", "status,name.firstName\n,Ann\n"), Message());
            Assert.Equal("Error: 'name.title' field not found in record 2.", Assert.Single(messages));
            // The folder still exists, empty, after the failure.
            Assert.Empty(Contacts(outlook, "Solbetro Clients"));

            // an Outlook without a Tools menu
            messages.Clear();
            outlook = new Outlook.Application();
            // With Tools deleted before load, the add-in's load fails, and its error shows as one
            // message box during LoadAddIn.
            Tools(outlook).Delete(null);
            Answering(() => outlook.LoadAddIn(new ThisAddIn()), Message());
            Assert.Equal("Error: Object reference not set to an instance of an object", Assert.Single(messages));
        }
    }
}
