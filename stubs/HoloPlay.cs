// Stand-in for the HoloPlay (Looking Glass) SDK's buttons: the host sets which of the device's four buttons are
// held, and GetButton reads it.
using System.Collections.Generic;

namespace HoloPlaySDK
{
    public enum HP_Button { ONE, TWO, THREE, FOUR }

    public static class HoloPlayButton
    {
        static readonly HashSet<HP_Button> held = new HashSet<HP_Button>();

        public static void SetButton(HP_Button button, bool pressed)
        {
            if (pressed)
                held.Add(button);
            else
                held.Remove(button);
        }

        public static bool GetButton(HP_Button button) => held.Contains(button);
    }
}
