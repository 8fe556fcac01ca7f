/*
 * Adds an "Import Solbetro Contacts" button to Outlook's Tools menu that loads one of four CSV
 * exports into a matching contacts subfolder. At startup RemoveMenuItem finds the Tools popup,
 * deletes any button with the same caption and stores the popup in ToolsMenuBar; AddMenuItem then
 * adds the button to that stored popup, so the two must run in that order. A click opens a file
 * dialog, and the chosen file's bare name picks the import method and destination folder. Each
 * import empties or creates the folder, turns each CSV record into a saved contact and moves it
 * there. Errors are wrapped per method and shown to the user as the innermost message.
 */
using System;
using System.IO;
using System.Collections.Generic;
using Outlook = Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Core;
using LumenWorks.Framework.IO.Csv;

namespace MelroVo {
    public partial class ThisAddIn {
        /// <summary>
        /// The selected file's name, without its directory, must equal one of these exactly. A C#
        /// string switch is case-sensitive, so "Clients.csv" is rejected with the list of valid
        /// names.
        /// </summary>
        const string FILENAME_CAREGIVERS = "caregivers.csv";
        const string FILENAME_CLIENTS = "clients.csv";
        const string FILENAME_CUSTOMERS = "customers.csv";
        const string FILENAME_REFERRERS = "referrers.csv";

        /// <summary>
        /// PrepareContactFolder compares these with the AddressBookName of subfolders under the
        /// default Contacts folder, and uses them as the name when it has to create the folder.
        /// </summary>
        const string OUTLOOK_CONTACT_FOLDERNAME_CAREGIVERS = "Solbetro Caregivers";
        const string OUTLOOK_CONTACT_FOLDERNAME_CLIENTS = "Solbetro Clients";
        const string OUTLOOK_CONTACT_FOLDERNAME_CUSTOMERS = "Solbetro Customers";
        const string OUTLOOK_CONTACT_FOLDERNAME_REFERRERS = "Solbetro Referrers";
        /// <summary>
        /// The caption both labels the new button and identifies stale copies for RemoveMenuItem to
        /// delete. A button left with an earlier caption would no longer match and would not be
        /// deleted.
        /// </summary>
        const string MENU_ITEM_CAPTION = "Import Solbetro Contacts";

	/// <summary>
	/// These fields are shared state between the menu methods. RemoveMenuItem sets menuBar and
	/// ToolsMenuBar, and AddMenuItem reads ToolsMenuBar and stores the created button with its
	/// Click handler attached.
	/// </summary>
	Office.CommandBar menuBar;
	Office.CommandBarPopup ToolsMenuBar;
	Office.CommandBarButton buttonImportSolbetroContacts;

        #region "Module"
        /// <summary>
        /// Attached to Startup in InternalStartup. Any failure in building the menu is shown in a
        /// message box instead of leaving the event handler as an exception.
        /// </summary>
        private void ThisAddIn_Startup(object sender, System.EventArgs e) {
            try {
                // Add a command bar button
                RemoveMenuItem();
                // Relies on ToolsMenuBar from RemoveMenuItem. If no control captioned "&Tools" was
                // found, the field is still null, and the Add call fails and is reported through
                // HandleException.
                AddMenuItem();
            } catch (Exception ex) {
                this.HandleException(ex);
            }
        }

        private void ThisAddIn_Shutdown(object sender, System.EventArgs e) {
        }

        /// <summary>
        /// Raised by the button added in AddMenuItem. Errors from the dialog or from any import,
        /// such as an unreadable file, reach the user here through HandleException.
        /// </summary>
        private void buttonImportSolbetroContacts_Click(Microsoft.Office.Core.CommandBarButton Ctrl, ref bool CancelDefault) {
            try {
                SelectImportFile();
            } catch (Exception ex) {
                this.HandleException(ex);
            }
        }

	/// <summary>
	/// Scans only the top-level controls of the active explorer's menu bar. The caption is compared
	/// literally, including the ampersand that marks the menu's access key.
	/// </summary>
	void RemoveMenuItem() {
	    try {
		// ActiveExplorer returns null when Outlook has no explorer window open. In that case the
		// next line throws, and the exception is wrapped below.
		Outlook.Explorer Explorer = Application.ActiveExplorer();
		Office.CommandBars cbs = Explorer.CommandBars;
		menuBar = cbs.ActiveMenuBar;

		foreach (Office.CommandBarControl rcontrol in menuBar.Controls) {
		    if (rcontrol.Caption == "&Tools") {
			ToolsMenuBar = (Office.CommandBarPopup)rcontrol;
			foreach (Office.CommandBarControl control in ToolsMenuBar.Controls) {
			    if (control.Caption == MENU_ITEM_CAPTION) {
				control.Delete(null);
			    }
			}
			// Stops after the first popup captioned "&Tools", so only that popup's children are
			// checked for stale buttons.
			break;
		    }
		}
	    } catch (Exception ex){
		// The original error is kept as InnerException. HandleException unwraps the chain, so the
		// user sees the underlying message and not this wrapper text.
		throw new Exception("Exception in RemoveMenuItem()", ex);
	    }
	}

	void AddMenuItem() {
	    try {
		// The three missing arguments leave Id, Parameter and Before at their defaults, which
		// appends a plain button at the end of the Tools popup. The final true marks it as
		// temporary, so Office does not keep it between sessions.
		buttonImportSolbetroContacts = (Office.CommandBarButton)ToolsMenuBar.Controls.Add(Office.MsoControlType.msoControlButton, missing, missing, missing, true);
		buttonImportSolbetroContacts.Caption = MENU_ITEM_CAPTION;
		buttonImportSolbetroContacts.Click += new Office._CommandBarButtonEvents_ClickEventHandler(buttonImportSolbetroContacts_Click);
	    } catch (Exception ex){
		throw new Exception("Exception in AddMenuItem()", ex);
	    }
	}
        #endregion

        /// <summary>
        /// Nothing happens if the dialog is cancelled. Tracing a choice of C:\data\clients.csv:
        /// SafeFileName is "clients.csv", which selects Import_Clients, and that method receives
        /// the full path and "Solbetro Clients".
        /// </summary>
        private void SelectImportFile() {
            try {
                System.Windows.Forms.OpenFileDialog chooseFileDlg = new System.Windows.Forms.OpenFileDialog();
                // The "All files" option lets any file be picked, so the name switch below is the
                // only check on what gets imported.
                chooseFileDlg.Filter = "Comma Separated Values files (*.csv)|*.csv|All files (*.*)|*.*";

                if (chooseFileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
                    switch (chooseFileDlg.SafeFileName) {
                        case FILENAME_CAREGIVERS:
                            Import_Caregivers(chooseFileDlg.FileName, OUTLOOK_CONTACT_FOLDERNAME_CAREGIVERS);
                            break;
                        case FILENAME_CLIENTS:
                            Import_Clients(chooseFileDlg.FileName, OUTLOOK_CONTACT_FOLDERNAME_CLIENTS);
                            break;
                        case FILENAME_CUSTOMERS:
                            Import_Customers(chooseFileDlg.FileName, OUTLOOK_CONTACT_FOLDERNAME_CUSTOMERS);
                            break;
                        case FILENAME_REFERRERS:
                            Import_Referrers(chooseFileDlg.FileName, OUTLOOK_CONTACT_FOLDERNAME_REFERRERS);
                            break;
                        default:
			    System.Windows.Forms.MessageBox.Show("Invalid filename.  Valid filenames are: " + Environment.NewLine
				+ FILENAME_CAREGIVERS + Environment.NewLine
				+ FILENAME_CLIENTS + Environment.NewLine
				+ FILENAME_CUSTOMERS + Environment.NewLine
				+ FILENAME_REFERRERS);
                            break;
                    }
                }
            } catch (Exception ex) {
                throw new Exception("Exception in SelectImportFile()", ex);
            }
        }

        /// <summary>
        /// The folder is prepared before the CSV is opened. Its existing contacts are therefore
        /// deleted even if the file then fails to open or a record fails partway, and contacts
        /// saved before a failure stay in the folder. The reader treats the first row as headers,
        /// so columns are read by name.
        /// </summary>
        void Import_Caregivers(String Source_CSVFileName, string Destination_ContactsFolderName) {
            try {
                // Get the destination folder, prepare it for use and return it
                Outlook.Folder CreatedFolder = PrepareContactFolder(Destination_ContactsFolderName);

                // Open the CSV file using LumenWorks csv reader
                using (CsvReader csvReader = new CsvReader(new StreamReader(Source_CSVFileName), true)) {
                    // process each line
                    while (csvReader.ReadNextRecord()) {
                        // only add the contact if they're active
                        if ((string.IsNullOrEmpty(csvReader["status"]) | csvReader["status"] == "active")) {
                            // Create the contact
                            Outlook.ContactItem newContactItem = (Outlook.ContactItem)Application.CreateItem(Outlook.OlItemType.olContactItem);

                            // Add the contact info
                            newContactItem.JobTitle = csvReader["hire.caregiverNumber"];
                            // JobTitle, set just above, carries the caregiver number. The name
                            // fields below are copied as they are, including empty values.
                            newContactItem.Title = csvReader["name.title"];
                            newContactItem.FirstName = csvReader["name.firstName"];
                            newContactItem.MiddleName = csvReader["name.middleInitial"];
                            newContactItem.LastName = csvReader["name.lastName"];

            		    // Only a record whose status is empty or exactly "active" reaches this
            		    // point; "Active" or "inactive" is skipped. The | operator evaluates both
            		    // tests, which is harmless because neither has side effects.
            		    newContactItem.Email1Address = csvReader["onlineInfo.email"];

				// Concatenate line2 after line1 with a comma
				newContactItem.HomeAddressStreet = csvReader["address.line1"];
				// For example, line1 "12 Main St" with line2 "Apt 4" gives "12 Main St, Apt 4". An
				// empty line2 leaves line1 alone.
				if (!string.IsNullOrEmpty(csvReader["address.line2"])) {
				    newContactItem.HomeAddressStreet = newContactItem.HomeAddressStreet + ", " + csvReader["address.line2"];
				}
                            newContactItem.HomeAddressCity = csvReader["address.city"];
                            newContactItem.HomeAddressState = csvReader["address.state"];
                            newContactItem.HomeAddressPostalCode = csvReader["address.zip"];

				// The phone text is built up from empty pieces. With areaCode "555", number
				// "123-4567", extension "89" and comment "cell", the result is "(555) 123-4567
				// x89, cell". With only a number, it is just "123-4567".
				if (!string.IsNullOrEmpty(csvReader["phone1.areaCode"])) {
				    newContactItem.HomeTelephoneNumber = newContactItem.HomeTelephoneNumber + "(" + csvReader["phone1.areaCode"] + ") ";
				}
                            newContactItem.HomeTelephoneNumber = newContactItem.HomeTelephoneNumber + csvReader["phone1.number"];
				if (!string.IsNullOrEmpty(csvReader["phone1.extension"])) {
				    newContactItem.HomeTelephoneNumber = newContactItem.HomeTelephoneNumber + " x" + csvReader["phone1.extension"];
				}
				if (!string.IsNullOrEmpty(csvReader["phone1.comment"])) {
				    newContactItem.HomeTelephoneNumber = newContactItem.HomeTelephoneNumber + ", " + csvReader["phone1.comment"];
				}

				// Builds the second phone from the phone2 columns the same way, as in "(555)
				// 987-6543 x2, work".
				if (!string.IsNullOrEmpty(csvReader["phone2.areaCode"])) {
				    newContactItem.Home2TelephoneNumber = newContactItem.Home2TelephoneNumber + "(" + csvReader["phone2.areaCode"] + ") ";
				}
                            newContactItem.Home2TelephoneNumber = newContactItem.Home2TelephoneNumber + csvReader["phone2.number"];
				if (!string.IsNullOrEmpty(csvReader["phone2.extension"])) {
				    newContactItem.Home2TelephoneNumber = newContactItem.Home2TelephoneNumber + " x" + csvReader["phone2.extension"];
				}
				if (!string.IsNullOrEmpty(csvReader["phone2.comment"])) {
				    newContactItem.Home2TelephoneNumber = newContactItem.Home2TelephoneNumber + ", " + csvReader["phone2.comment"];
				}

                            // Save the contact
                            newContactItem.Save();
                            // Save stores the new contact in the default Contacts folder, where
                            // CreateItem puts it. Move then puts it in the prepared folder, so the
                            // contact does not stay in the default folder as well.
                            newContactItem.Move(CreatedFolder);
                        }
                    }
                }
		
            } catch (Exception ex) {
                // Wrapping the error names the method, and HandleException later unwraps it to the
                // root message.
                throw new Exception("Exception in Import_Caregivers()", ex);
            }
        }

        /// <summary>
        /// Works the same way as Import_Caregivers, with the same status filter and address and
        /// phone formatting, but leaves JobTitle unset.
        /// </summary>
        void Import_Clients(String Source_CSVFileName, string Destination_ContactsFolderName) {
            try {
                // Get the destination folder, prepare it for use and return it
                Outlook.Folder CreatedFolder = PrepareContactFolder(Destination_ContactsFolderName);

                // Open the CSV file using LumenWorks csv reader
                using (CsvReader csvReader = new CsvReader(new StreamReader(Source_CSVFileName), true)) {
                    // process each line
                    while (csvReader.ReadNextRecord()) {
                        // only add the contact if they're active
                        if ((string.IsNullOrEmpty(csvReader["status"]) | csvReader["status"] == "active")) {
                            // Create the contact
                            Outlook.ContactItem newContactItem = (Outlook.ContactItem)Application.CreateItem(Outlook.OlItemType.olContactItem);

                            // Add the contact info
                            newContactItem.Title = csvReader["name.title"];
                            newContactItem.FirstName = csvReader["name.firstName"];
                            newContactItem.MiddleName = csvReader["name.middleInitial"];
                            newContactItem.LastName = csvReader["name.lastName"];

            		    newContactItem.Email1Address = csvReader["onlineInfo.email"];

				// Concatenate line2 after line1 with a comma
				newContactItem.HomeAddressStreet = csvReader["address.line1"];
				if (!string.IsNullOrEmpty(csvReader["address.line2"])) {
				    newContactItem.HomeAddressStreet = newContactItem.HomeAddressStreet + ", " + csvReader["address.line2"];
				}
                            newContactItem.HomeAddressCity = csvReader["address.city"];
                            newContactItem.HomeAddressState = csvReader["address.state"];
                            newContactItem.HomeAddressPostalCode = csvReader["address.zip"];

				if (!string.IsNullOrEmpty(csvReader["phone1.areaCode"])) {
				    newContactItem.HomeTelephoneNumber = newContactItem.HomeTelephoneNumber + "(" + csvReader["phone1.areaCode"] + ") ";
				}
                            newContactItem.HomeTelephoneNumber = newContactItem.HomeTelephoneNumber + csvReader["phone1.number"];
				if (!string.IsNullOrEmpty(csvReader["phone1.extension"])) {
				    newContactItem.HomeTelephoneNumber = newContactItem.HomeTelephoneNumber + " x" + csvReader["phone1.extension"];
				}
				if (!string.IsNullOrEmpty(csvReader["phone1.comment"])) {
				    newContactItem.HomeTelephoneNumber = newContactItem.HomeTelephoneNumber + ", " + csvReader["phone1.comment"];
				}

				if (!string.IsNullOrEmpty(csvReader["phone2.areaCode"])) {
				    newContactItem.Home2TelephoneNumber = newContactItem.Home2TelephoneNumber + "(" + csvReader["phone2.areaCode"] + ") ";
				}
                            newContactItem.Home2TelephoneNumber = newContactItem.Home2TelephoneNumber + csvReader["phone2.number"];
				if (!string.IsNullOrEmpty(csvReader["phone2.extension"])) {
				    newContactItem.Home2TelephoneNumber = newContactItem.Home2TelephoneNumber + " x" + csvReader["phone2.extension"];
				}
				if (!string.IsNullOrEmpty(csvReader["phone2.comment"])) {
				    newContactItem.Home2TelephoneNumber = newContactItem.Home2TelephoneNumber + ", " + csvReader["phone2.comment"];
				}

                            // Save the contact
                            newContactItem.Save();
                            newContactItem.Move(CreatedFolder);
                        }
                    }
                }
		
            } catch (Exception ex) {
                throw new Exception("Exception in Import_Clients()", ex);
            }
        }

        /// <summary>
        /// Unlike caregivers and clients, customers have no status filter, so every record in the
        /// file becomes a contact.
        /// </summary>
        void Import_Customers(String Source_CSVFileName, string Destination_ContactsFolderName) {
            try {
                // Get the destination folder, prepare it for use and return it
                Outlook.Folder CreatedFolder = PrepareContactFolder(Destination_ContactsFolderName);

                // Open the CSV file using LumenWorks csv reader
                using (CsvReader csvReader = new CsvReader(new StreamReader(Source_CSVFileName), true)) {
                    // process each line
                    while (csvReader.ReadNextRecord()) {
                        // Create the contact
                        Outlook.ContactItem newContactItem = (Outlook.ContactItem)Application.CreateItem(Outlook.OlItemType.olContactItem);

                        // Add the contact info
                        newContactItem.Title = csvReader["name.title"];
                        newContactItem.FirstName = csvReader["name.firstName"];
                        newContactItem.MiddleName = csvReader["name.middleInitial"];
                        newContactItem.LastName = csvReader["name.lastName"];

            		    newContactItem.Email1Address = csvReader["onlineInfo.email"];

				// Concatenate line2 after line1 with a comma
				newContactItem.HomeAddressStreet = csvReader["address.line1"];
				if (!string.IsNullOrEmpty(csvReader["address.line2"])) {
				    newContactItem.HomeAddressStreet = newContactItem.HomeAddressStreet + ", " + csvReader["address.line2"];
				}
                            newContactItem.HomeAddressCity = csvReader["address.city"];
                            newContactItem.HomeAddressState = csvReader["address.state"];
                            newContactItem.HomeAddressPostalCode = csvReader["address.zip"];

				if (!string.IsNullOrEmpty(csvReader["phone1.areaCode"])) {
				    newContactItem.HomeTelephoneNumber = newContactItem.HomeTelephoneNumber + "(" + csvReader["phone1.areaCode"] + ") ";
				}
                            newContactItem.HomeTelephoneNumber = newContactItem.HomeTelephoneNumber + csvReader["phone1.number"];
				if (!string.IsNullOrEmpty(csvReader["phone1.extension"])) {
				    newContactItem.HomeTelephoneNumber = newContactItem.HomeTelephoneNumber + " x" + csvReader["phone1.extension"];
				}
				if (!string.IsNullOrEmpty(csvReader["phone1.comment"])) {
				    newContactItem.HomeTelephoneNumber = newContactItem.HomeTelephoneNumber + ", " + csvReader["phone1.comment"];
				}

				if (!string.IsNullOrEmpty(csvReader["phone2.areaCode"])) {
				    newContactItem.Home2TelephoneNumber = newContactItem.Home2TelephoneNumber + "(" + csvReader["phone2.areaCode"] + ") ";
				}
                            newContactItem.Home2TelephoneNumber = newContactItem.Home2TelephoneNumber + csvReader["phone2.number"];
				if (!string.IsNullOrEmpty(csvReader["phone2.extension"])) {
				    newContactItem.Home2TelephoneNumber = newContactItem.Home2TelephoneNumber + " x" + csvReader["phone2.extension"];
				}
				if (!string.IsNullOrEmpty(csvReader["phone2.comment"])) {
				    newContactItem.Home2TelephoneNumber = newContactItem.Home2TelephoneNumber + ", " + csvReader["phone2.comment"];
				}

                            // Save the contact
                            newContactItem.Save();
                            newContactItem.Move(CreatedFolder);
                    }
                }
		
            } catch (Exception ex) {
                throw new Exception("Exception in Import_Customers()", ex);
            }
        }

        /// <summary>
        /// Every record is imported. A referrer is either a company or a person, and extra details
        /// go into the contact's notes Body.
        /// </summary>
        void Import_Referrers(String Source_CSVFileName, string Destination_ContactsFolderName) {
            try {
                // Get the destination folder, prepare it for use and return it
                Outlook.Folder CreatedFolder = PrepareContactFolder(Destination_ContactsFolderName);

                // Open the CSV file using LumenWorks csv reader
                using (CsvReader csvReader = new CsvReader(new StreamReader(Source_CSVFileName), true)) {
                    // process each line
                    while (csvReader.ReadNextRecord()) {
                        // Create the contact
                        Outlook.ContactItem newContactItem = (Outlook.ContactItem)Application.CreateItem(Outlook.OlItemType.olContactItem);
                        
                        // Add the contact info
			    if (csvReader["person.isCompany"] == "TRUE") {
			        // Only the exact text "TRUE" marks a company; "true" or "1" falls through to
			        // the person branch. Company rows get no personal name fields, and person rows
			        // get no company name.
			        newContactItem.CompanyName = csvReader["name.companyName"];
			    } else {
				newContactItem.Title = csvReader["name.title"];
				newContactItem.FirstName = csvReader["name.firstName"];
				newContactItem.MiddleName = csvReader["name.middleInitial"];
				newContactItem.LastName = csvReader["name.lastName"];
			    }

			    // Department holds the referrer type and JobTitle holds name.extraID. These reuse
			    // standard contact fields that have no better match.
			    newContactItem.Department = csvReader["type"];
			    newContactItem.JobTitle = csvReader["name.extraID"];

			    // The Body starts empty, so a comment becomes its first line.
			    if (!string.IsNullOrEmpty(csvReader["person.comment"])) {
				newContactItem.Body = newContactItem.Body + "Comment: " + csvReader["person.comment"];
			    }

			    // A line break is added only when a comment is already present. For example,
			    // comment "VIP" with referred names "A; B" gives "Comment: VIP", a newline, then
			    // "Referred Names: A; B". With referred names alone, there is no leading newline.
			    if (!string.IsNullOrEmpty(csvReader["clientsReferredNames"])) {
				if (!string.IsNullOrEmpty(newContactItem.Body)) {
				    newContactItem.Body = newContactItem.Body + Environment.NewLine;
				}
				newContactItem.Body = newContactItem.Body + "Referred Names: " + csvReader["clientsReferredNames"];
			    }

            		    // From here the email, address and phone fields are filled in the same way
            		    // as in the other imports.
            		    newContactItem.Email1Address = csvReader["onlineInfo.email"];

				// Concatenate line2 after line1 with a comma
				newContactItem.HomeAddressStreet = csvReader["address.line1"];
				if (!string.IsNullOrEmpty(csvReader["address.line2"])) {
				    newContactItem.HomeAddressStreet = newContactItem.HomeAddressStreet + ", " + csvReader["address.line2"];
				}
                            newContactItem.HomeAddressCity = csvReader["address.city"];
                            newContactItem.HomeAddressState = csvReader["address.state"];
                            newContactItem.HomeAddressPostalCode = csvReader["address.zip"];

				if (!string.IsNullOrEmpty(csvReader["phone1.areaCode"])) {
				    newContactItem.HomeTelephoneNumber = newContactItem.HomeTelephoneNumber + "(" + csvReader["phone1.areaCode"] + ") ";
				}
                            newContactItem.HomeTelephoneNumber = newContactItem.HomeTelephoneNumber + csvReader["phone1.number"];
				if (!string.IsNullOrEmpty(csvReader["phone1.extension"])) {
				    newContactItem.HomeTelephoneNumber = newContactItem.HomeTelephoneNumber + " x" + csvReader["phone1.extension"];
				}
				if (!string.IsNullOrEmpty(csvReader["phone1.comment"])) {
				    newContactItem.HomeTelephoneNumber = newContactItem.HomeTelephoneNumber + ", " + csvReader["phone1.comment"];
				}

				if (!string.IsNullOrEmpty(csvReader["phone2.areaCode"])) {
				    newContactItem.Home2TelephoneNumber = newContactItem.Home2TelephoneNumber + "(" + csvReader["phone2.areaCode"] + ") ";
				}
                            newContactItem.Home2TelephoneNumber = newContactItem.Home2TelephoneNumber + csvReader["phone2.number"];
				if (!string.IsNullOrEmpty(csvReader["phone2.extension"])) {
				    newContactItem.Home2TelephoneNumber = newContactItem.Home2TelephoneNumber + " x" + csvReader["phone2.extension"];
				}
				if (!string.IsNullOrEmpty(csvReader["phone2.comment"])) {
				    newContactItem.Home2TelephoneNumber = newContactItem.Home2TelephoneNumber + ", " + csvReader["phone2.comment"];
				}

                            // Save the contact
                            newContactItem.Save();
                            // As in the other imports, the contact is saved first and then moved
                            // into the prepared folder.
                            newContactItem.Move(CreatedFolder);
                    }
                }
            } catch (Exception ex) {
                throw new Exception("Exception in Import_Referrers()", ex);
            }
        }

        /// <summary>
        /// Gives back a contacts subfolder with the given name that is empty, whether it already
        /// existed or was just created. Because of this, re-importing the same file replaces its
        /// contacts instead of duplicating them.
        /// </summary>
        Outlook.Folder PrepareContactFolder(string ContactFolderName) {
            Outlook.Folder NewContactsFolder = null;

            // Only direct subfolders of the default MAPI Contacts folder are searched. A matching
            // folder at any other place is not found, and a new one is created here.
            Outlook.Folder DefaultContactsFolder = (Outlook.Folder)Application.GetNamespace("MAPI").GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);
            Outlook.Folders DefaultContactsSubFolders = DefaultContactsFolder.Folders;

            // The loop does not break, so if several subfolders share the name, each is emptied
            // and the last one is used.
            foreach (Outlook.Folder afolder in DefaultContactsSubFolders) {
                if (afolder.AddressBookName == ContactFolderName) {
                    NewContactsFolder = afolder;

                    // remove all the content of the folder
                    while (afolder.Items.Count > 0) {
                        // Outlook item collections are 1-based. Removing index 1 until Count
                        // reaches zero deletes every item without skipping entries as indices
                        // shift.
                        afolder.Items.Remove(1);
                    }
                }
            }

            // create the folder if it doesn't exist
            if (NewContactsFolder == null) {
                // Passing olFolderContacts makes the new folder a contacts folder, so the contact
                // items moved in later fit its type.
                NewContactsFolder = (Outlook.Folder)DefaultContactsSubFolders.Add(ContactFolderName, Outlook.OlDefaultFolders.olFolderContacts);
            }

            // set the display count so we can see the newly added folder with the contacts
            NewContactsFolder.ShowItemCount = Outlook.OlShowItemCount.olShowTotalItemCount;

            // Returned so every record of one import is moved into this same folder.
            return NewContactsFolder;
        }

        /// <summary>
        /// Each import and menu method wraps errors in a message naming itself. Walking to the
        /// innermost exception shows the root cause, such as the reader's file-open error, instead
        /// of a message like "Exception in Import_Clients()".
        /// </summary>
        private void HandleException(Exception ex) {
            // Find the innermost exception
            Exception lastEx = ex;
            while (lastEx.InnerException != null) {
                lastEx = lastEx.InnerException;
            }

            // handle all exceptions to the user
            System.Windows.Forms.MessageBox.Show(lastEx.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
        }

        #region VSTO generated code

        /// <summary>
        /// FinishInitialization calls this before OnStartup, so both handlers are attached before
        /// the Startup event is raised.
        /// </summary>
        private void InternalStartup() {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
            this.Shutdown += new System.EventHandler(ThisAddIn_Shutdown);
        }
        
        #endregion
    }
}
