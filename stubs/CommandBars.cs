// Stand-in for Office's command bars (Microsoft.Office.Core): the menu bar of Outlook's explorer, its menus and
// their items. Office is a host program that can't run here. Only the members that MelroVo, its example and its
// tests call.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Core {
    public enum MsoControlType { msoControlButton = 1, msoControlPopup = 10 }

    public delegate void _CommandBarButtonEvents_ClickEventHandler(CommandBarButton Ctrl, ref bool CancelDefault);

    public class CommandBars {
        // Outlook's menu bar with its top-level menus
        internal CommandBars(params string[] menuCaptions) {
            foreach (string caption in menuCaptions) {
                ActiveMenuBar.Controls.Add(MsoControlType.msoControlPopup, null, null, null, null).Caption = caption;
            }
        }

        public CommandBar ActiveMenuBar { get; } = new CommandBar();
    }

    public class CommandBar {
        public CommandBarControls Controls { get; } = new CommandBarControls();
    }

    public class CommandBarControls : IEnumerable {
        internal readonly List<CommandBarControl> List = new List<CommandBarControl>();

        /// <summary>
        /// Id, Before and Temporary are ignored; in Office, Before sets the position and a
        /// temporary control is deleted when the host closes.
        /// </summary>
        public CommandBarControl Add(object Type, object Id, object Parameter, object Before, object Temporary) {
            CommandBarControl control;
            if ((MsoControlType)Type == MsoControlType.msoControlPopup) {
                control = new CommandBarPopup();
            } else {
                control = new CommandBarButton();
            }
            control.Parent = this;
            List.Add(control);
            return control;
        }

        // A snapshot, so that a control may be deleted while its parent's controls are enumerated
        public IEnumerator GetEnumerator() { return List.ToArray().GetEnumerator(); }
    }

    public class CommandBarControl {
        internal CommandBarControls Parent;

        public string Caption { get; set; }

        public void Delete(object Temporary) {
            Parent.List.Remove(this);
        }
    }

    public class CommandBarPopup : CommandBarControl {
        public CommandBarControls Controls { get; } = new CommandBarControls();
    }

    public class CommandBarButton : CommandBarControl {
        public event _CommandBarButtonEvents_ClickEventHandler Click;

        // A user's click on the button
        public void Execute() {
            bool cancelDefault = false;
            if (Click != null) {
                Click(this, ref cancelDefault);
            }
        }
    }
}
