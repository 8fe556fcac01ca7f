// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook): Outlook is a host program that can't
// run here. It holds the default Contacts folder, its subfolders and contacts in memory, and loads add-ins as
// Outlook does. Only the members that MelroVo, its example and its tests call.
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Office.Core;
using Microsoft.VisualStudio.Tools.Applications.Runtime;

namespace Microsoft.Office.Interop.Outlook {
    public enum OlItemType { olContactItem = 2 }
    public enum OlDefaultFolders { olFolderContacts = 10 }
    public enum OlShowItemCount { olShowTotalItemCount = 2 }

    public class Application : IServiceProvider {
        readonly Explorer explorer = new Explorer();
        readonly NameSpace mapi = new NameSpace();
        readonly List<IEntryPoint> addIns = new List<IEntryPoint>();

        public Explorer ActiveExplorer() { return explorer; }
        public NameSpace GetNamespace(string Type) { return mapi; }

        /// <summary>
        /// ItemType is ignored and a contact always comes back, unlike Outlook, which creates an
        /// item of the type asked for.
        /// </summary>
        public object CreateItem(OlItemType ItemType) {
            return new ContactItem(mapi.GetDefaultFolder(OlDefaultFolders.olFolderContacts));
        }

        // The host context of a loaded add-in: it hands out this Application
        public object GetService(Type serviceType) {
            return serviceType.IsInstanceOfType(this) ? this : null;
        }

        // Load an add-in as Outlook does at its start
        public void LoadAddIn(IEntryPoint addIn) {
            addIn.Initialize(this);
            addIn.FinishInitialization();
            addIn.InitializeDataBindings();
            addIns.Add(addIn);
        }

        // Close Outlook: each loaded add-in is shut down
        public void Quit() {
            foreach (IEntryPoint addIn in addIns) {
                addIn.OnShutdown();
            }
            addIns.Clear();
        }
    }

    public class Explorer {
        public CommandBars CommandBars { get; } = new CommandBars("&File", "&Tools", "&Help");
    }

    public class NameSpace {
        readonly Folder contacts = new Folder("Contacts");

        public Folder GetDefaultFolder(OlDefaultFolders FolderType) { return contacts; }
    }

    public class Folder {
        internal Folder(string name) { Name = name; }

        public string Name { get; }
        public string AddressBookName { get { return Name; } }
        public OlShowItemCount ShowItemCount { get; set; }
        public Folders Folders { get; } = new Folders();
        public Items Items { get; } = new Items();
    }

    public class Folders : IEnumerable {
        readonly List<Folder> folders = new List<Folder>();

        /// <summary>
        /// Type is ignored here, so every folder holds contacts; in Outlook it sets the kind of
        /// items the folder holds.
        /// </summary>
        public Folder Add(string Name, object Type) {
            Folder folder = new Folder(Name);
            folders.Add(folder);
            return folder;
        }

        public IEnumerator GetEnumerator() { return folders.ToArray().GetEnumerator(); }
    }

    public class Items : IEnumerable {
        internal readonly List<ContactItem> List = new List<ContactItem>();

        public int Count { get { return List.Count; } }

        // index is 1-based, as in Outlook
        public void Remove(int Index) {
            List[Index - 1].Parent = null;
            List.RemoveAt(Index - 1);
        }

        public IEnumerator GetEnumerator() { return List.ToArray().GetEnumerator(); }
    }

    public class ContactItem {
        readonly Folder defaultFolder;

        internal ContactItem(Folder defaultFolder) { this.defaultFolder = defaultFolder; }

        internal Folder Parent;
        public string Title { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string CompanyName { get; set; }
        public string JobTitle { get; set; }
        public string Department { get; set; }
        public string Email1Address { get; set; }
        public string HomeAddressStreet { get; set; }
        public string HomeAddressCity { get; set; }
        public string HomeAddressState { get; set; }
        public string HomeAddressPostalCode { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string Home2TelephoneNumber { get; set; }
        public string Body { get; set; }

        // A new contact is kept in the default Contacts folder
        public void Save() {
            if (Parent == null) {
                Move(defaultFolder);
            }
        }

        public object Move(Folder DestFolder) {
            if (Parent != null) {
                Parent.Items.List.Remove(this);
            }
            DestFolder.Items.List.Add(this);
            Parent = DestFolder;
            return this;
        }
    }
}
