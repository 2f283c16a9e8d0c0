// Stand-in for VBLibrary, the VB6 migration support library, which is not available here.
// It holds only the members that CRSelEmp77 calls.
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace VBLibrary
{
    [AttributeUsage(AttributeTargets.All)]
    public class VB6ObjectAttribute : Attribute
    {
        public VB6ObjectAttribute(string progId) { }

        public string TranslateProperties { get; set; }
    }

    public interface IVB6Component
    {
    }

    public class VB6UserControl : UserControl, ISupportInitialize, IVB6Component
    {
        private bool initialized;

        protected bool ObjectIsInitializing { get; set; }

        protected virtual void InitializeComponents() { }

        protected virtual void UserControl_Initialize_VB6() { }

        protected virtual void UserControl_Terminate_VB6() { }

        // VB6 sizes in twips, 15 to the pixel.
        public float WidthTwips
        {
            set => Width = (int)(value / 15f);
        }

        void ISupportInitialize.BeginInit() { }

        // The designer code ends with EndInit once the control is built.
        void ISupportInitialize.EndInit()
        {
            if (initialized) return;
            initialized = true;
            UserControl_Initialize_VB6();
        }
    }

    public class VB6ComboBox : ComboBox
    {
        // A VB6 ComboBox raises Click when its chosen item changes, not on a mouse click.
        public new event EventHandler Click;

        public VBRUN.ComboBoxConstants Style
        {
            set => DropDownStyle = value switch
            {
                VBRUN.ComboBoxConstants.vbComboSimple => ComboBoxStyle.Simple,
                VBRUN.ComboBoxConstants.vbComboDropdownList => ComboBoxStyle.DropDownList,
                _ => ComboBoxStyle.DropDown,
            };
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (SelectedIndex >= 0) Click?.Invoke(this, e);
        }
    }

    public static class VB6Utils
    {
        // Hands args to each handler of sender's event through its nested <eventName>EventDispatcher.
        public static void DispatchEvent(object sender, string eventName, object[] args)
        {
            Type type = sender.GetType();
            var handlers = (Delegate)type.GetField(eventName + "Event", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(sender);
            if (handlers == null) return;
            var dispatcher = (Events.VB6EventDispatcherBase)Activator.CreateInstance(type.GetNestedType(eventName + "EventDispatcher"));
            foreach (Delegate handler in handlers.GetInvocationList())
            {
                dispatcher.Dispatch(handler, -1, args);
            }
        }
    }

    public static class VB6VariantMethods
    {
        public static bool IsNull6(object value) => value == null || value is DBNull;
    }

    public static class VisualBasic6_Support
    {
        // The real library sets up its runtime here; the stand-in has nothing to set up.
        public static void EnsureVB6LibraryInitialization() { }
    }
}

namespace VBLibrary.VBRUN
{
    public enum ComboBoxConstants
    {
        vbComboDropdown = 0,
        vbComboSimple = 1,
        vbComboDropdownList = 2
    }
}

namespace VBLibrary.Events
{
    public delegate void VB6BooleanEventHandler(bool Value);

    public abstract class VB6EventDispatcherBase
    {
        protected VB6EventDispatcherBase()
        {
            Interceptor = new VB6EventInterceptor(this);
        }

        // Forwards a child's event to Handler, as a scalar event.
        public VB6EventInterceptor Interceptor { get; }

        public abstract void Dispatch(Delegate handler_, short index_, params object[] args_);
    }

    public class VB6EventInterceptor
    {
        private readonly VB6EventDispatcherBase dispatcher;

        public VB6EventInterceptor(VB6EventDispatcherBase dispatcher) => this.dispatcher = dispatcher;

        public Delegate Handler { get; set; }

        public void DispatchEvent(object[] args)
        {
            if (Handler != null) dispatcher.Dispatch(Handler, -1, args);
        }
    }
}
