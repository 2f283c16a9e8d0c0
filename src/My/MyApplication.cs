/*
 * Empty VisualBasic Computer and ApplicationBase subclasses in EvviFen.My.
 */
namespace EvviFen.My {
    internal class MyComputer : global::Microsoft.VisualBasic.Devices.Computer {
    }

    internal class MyApplication : global::Microsoft.VisualBasic.ApplicationServices.ApplicationBase {
    }
}
