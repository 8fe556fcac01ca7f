// Stand-in for the VSTO runtime (Visual Studio Tools for Office): the base of an Outlook add-in and the entry
// point through which Outlook loads it. The runtime is part of the host and can't be had here. Only the members
// that MelroVo's designer code calls; an Outlook add-in has no cached data, so its DataHost is null.
using System;

namespace Microsoft.VisualStudio.Tools.Applications.Runtime {
    public interface IEntryPoint {
        void Initialize(IServiceProvider hostContext);
        void FinishInitialization();
        void InitializeDataBindings();
        void OnShutdown();
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute {
        public StartupObjectAttribute(int index) { }
    }
}

namespace Microsoft.VisualStudio.Tools.Office {
    public interface IOfficeEntryPoint {
    }
}

namespace Microsoft.Office.Tools {
    // The cache of an add-in's data, kept by the document that hosts it
    public interface IDataHost {
        bool IsCacheInitialized { get; }
        void FillCachedData(object hostItem);
        void StartCaching(object hostItem, string memberName);
        void StopCaching(object hostItem, string memberName);
        bool IsCached(object hostItem, string memberName);
        bool NeedsFill(object hostItem, string memberName);
    }

    // The add-in's custom task panes; MelroVo shows none
    public sealed class CustomTaskPaneCollection : IDisposable {
        public CustomTaskPaneCollection(object itemProvider, IServiceProvider hostContext, string primaryCookie, object container, string identifier) { }
        public void BeginInit() { }
        public void EndInit() { }
        public void Dispose() { }
    }
}

namespace Microsoft.Office.Tools.Outlook {
    using Microsoft.Office.Tools;
    using Microsoft.VisualStudio.Tools.Applications.Runtime;

    public abstract class OutlookAddIn : IEntryPoint {
        protected OutlookAddIn(string primaryCookie, string identifier) { }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        protected IServiceProvider HostContext { get; private set; }
        protected object ItemProvider { get; }
        protected IDataHost DataHost { get { return null; } }

        void IEntryPoint.Initialize(IServiceProvider hostContext) {
            HostContext = hostContext;
            Initialize();
        }
        void IEntryPoint.FinishInitialization() { FinishInitialization(); }
        void IEntryPoint.InitializeDataBindings() { InitializeDataBindings(); }
        void IEntryPoint.OnShutdown() { OnShutdown(); }

        protected virtual void Initialize() { }
        protected virtual void FinishInitialization() { }
        protected virtual void InitializeDataBindings() { }

        protected virtual void OnStartup() {
            if (Startup != null) {
                Startup(this, EventArgs.Empty);
            }
        }

        protected virtual void OnShutdown() {
            if (Shutdown != null) {
                Shutdown(this, EventArgs.Empty);
            }
        }

        // A host object that Outlook hands to the add-in, such as its Application
        protected T GetHostItem<T>(Type type, string primaryCookie) {
            return (T)HostContext.GetService(type);
        }

        protected void BeginInit() { }
        protected void EndInit() { }
    }
}
