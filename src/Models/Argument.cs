/*
 * Holds the wizard choices that the frame generators read, as plain settable properties with no
 * validation or defaults, so strings may be null and FppaCount may be any int.
 */
using System;
using Wizard.Common;

namespace Wizard.Models
{
    public class Argument
    {
        public CodeType CodeType { get; set; }
        public String Project { get; set; }
        public String Location { get; set; }
        public String Device { get; set; }
        public String Chip { get; set; }
        public int FppaCount { get; set; }
        public int FppaIndex { get; set; }
        public string Frame { get; set; }
        public string SysClock { get; set; }
        public Boolean WatchDog { get; set; }
        public Boolean Pa5Reset { get; set; }
    }
}
