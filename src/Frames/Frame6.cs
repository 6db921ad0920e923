/*
 * Writes the same four project files as Frame5 into Location\Project, but the generated C source
 * drives its clock from a T16 interrupt that fires 16 times per second and counts one second every
 * 16th tick. Each writer builds its text in a StringBuilder, encodes it with Encoding.Default and
 * writes it through a FileStream opened with FileMode.Create, overwriting any existing file. After
 * the constructor stores the Argument, GeneratorCode reads Location and Project for the paths,
 * WatchDog and Pa5Reset for the main file, SysClock for extern.h and Chip for the .PRE file.
 */
using System.Text;
using Wizard.Models;
using System.Windows.Forms;
using System.IO;

namespace Wizard.Frames
{
    public class Frame6
    {
        /// <summary>
        /// Shared by all four writers; there is no null check, so a null value fails on the first
        /// property read in GeneratorCode.
        /// </summary>
        private Argument args;

        public Frame6(Argument args)
        {
            this.args = args;
        }
        /// <summary>
        /// Paths are joined with a backslash, e.g. Location "D:\Proj" and Project "Rtc" give
        /// "D:\Proj\Rtc\Rtc.C", plus extern.h, Rtc.PRJ and Rtc.PRE in the same folder, which must
        /// already exist. Files are written in the order shown, and a failure in one stops the
        /// rest.
        /// </summary>
        public void GeneratorCode()
        {

            minic_main_file(args.Location + "\\" + args.Project + "\\" + args.Project + ".C");
            minic_extern_file(args.Location + "\\" + args.Project + "\\" + "extern.h");
            minic_prj_file(args.Location + "\\" + args.Project + "\\" + args.Project + ".PRJ");
            minic_pre_file(args.Location + "\\" + args.Project + "\\" + args.Project + ".PRE");
        }
        /// <summary>
        /// Emits FPPA0, which starts the crystal, sets T16 to 16 ticks per second and waits for the
        /// first counted second before its empty main loop, and Interrupt, which advances Second.
        /// Minutes through Year are only initialised, and the handler leaves room for user code to
        /// advance them.
        /// </summary>
        private void minic_main_file(string file)
        {
            StringBuilder stringBuilder = new StringBuilder();

            using (FileStream writer = new FileStream(file, FileMode.Create)) 
            {
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("#include\t\"extern.h\"");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine();
                // Hz_1S is used in the handler as the mask Hz_1S - 1, which works as a modulo only
                // while it is a power of two; the generated #if selects a T16 setting only for 16,
                // and any other value reaches the #else placeholder line.
                stringBuilder.AppendLine("Hz_1S\tEQU\t\t16\t\t\t\t\t//\tevery 1 S, generate 16 event, so, you can do more thing between 1S");
                stringBuilder.AppendLine("BYTE\tAdj_32K_Flag;");
                stringBuilder.AppendLine("BYTE\tSecond, Minutes, Hours, Day, Month, Year;");
                stringBuilder.AppendLine();

                stringBuilder.AppendLine("void\tFPPA0 (void)");
                stringBuilder.AppendLine("{");
                stringBuilder.AppendLine("\t.ADJUST_IC\tSYSCLK=IHRC/4\t\t//\tSYSCLK=IHRC/4");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("\t$ eoscr\tEnable, 32KHz;\t\t\t//\t~ 32K Hz Crystal");
                // Second starts at 0xFF as a not-ready marker, because the main program later
                // spins on it until the handler's first Second++ wraps the byte to 0.
                stringBuilder.AppendLine("\tSecond\t=\t0xFF;\tMinutes\t=\t0;\tHours\t=\t0;");
                stringBuilder.AppendLine("\tDay\t\t=\t1;\t\tMonth\t=\t1;\tYear\t=\t1;");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("#if\tHz_1S == 16");
                stringBuilder.AppendLine("\t$ T16M\tEOSC, /1, BIT10;\t\t//\t32768 / 1 / 2^11 = 1/16 Hz, so, 1S generate 16 interrupt");
                stringBuilder.AppendLine("\tAdj_32K_Flag\t=\t8;\t\t\t//\t1/16 S * (16-8) = 0.5 S");
                stringBuilder.AppendLine("\t\t\t\t\t\t\t\t\t//\tAdj_32K_Flag must between 0 ~ 8 at initial.");
                stringBuilder.AppendLine("\t\t\t\t\t\t\t\t\t//\tif has any question, can email to support@chipvendor.example");

                stringBuilder.AppendLine("#else");
                stringBuilder.AppendLine("\t??\t\t\t\t\t\t\t\t//\tYou can select other frequency");
                stringBuilder.AppendLine("#endif");
                stringBuilder.AppendLine("\tWORD\tcount\t=\t0;");
                stringBuilder.AppendLine("\tstt16\tcount;");

                // Each option adds its own single-bit clkmd assignment (En_WatchDog, En_Reset)
                // after T16 is started, instead of editing a whole register literal as Frame5
                // does, so the two options are independent of each other. With Pa5Reset, the PA.5
                // input and wait lines come before the En_Reset line.
                if (args.WatchDog)
                {
                  
                    stringBuilder.AppendLine("\tclkmd.En_WatchDog\t=\t1;\t\t//\tWatchDog Enable");
                }
                if (args.Pa5Reset)
                {
                    stringBuilder.AppendLine("    $ PA.5  IN,PH;");
                    stringBuilder.AppendLine("    .Wait1  PA.5;");
                    stringBuilder.AppendLine("\tclkmd.En_Reset\t=\t1;\t\t\t//\tPA.5 as Reset pin");
                }


                stringBuilder.AppendLine();
                // T16 is the only interrupt enabled, and INTRQ is cleared before engint so
                // requests raised during setup are dropped first.
                stringBuilder.AppendLine("\t$ INTEN\tT16");
                stringBuilder.AppendLine("\tINTRQ\t=\t0;");
                stringBuilder.AppendLine("\tengint");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("\t//\tInsert Initial Code");
                stringBuilder.AppendLine();
                // The wait comes after engint, so the interrupt is already counting; without it
                // the main loop would start while Second still holds 0xFF.
                stringBuilder.AppendLine("\twhile (Second == 0xFF)\tNULL;\t\t//\tWait 32768 ready");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("\twhile (1)");
                stringBuilder.AppendLine("\t{");

                stringBuilder.AppendLine("//\t\t...");
                stringBuilder.AppendLine("//\t\twdreset;");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("\t}");
                stringBuilder.AppendLine("}");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine();

                // The T16 handler clears the flag and advances Second on every 16th tick, which ends
                // the wait on 0xFF above. pushaf and popaf must stay paired around anything added
                // between them.
                stringBuilder.AppendLine("void\tInterrupt (void)");
                stringBuilder.AppendLine("{");
                stringBuilder.AppendLine("\tpushaf;");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("\tif (Intrq.T16)");
                stringBuilder.AppendLine("\t{\t//\tT16 Trig");
                stringBuilder.AppendLine("\t\t//\tUser can add code");
                stringBuilder.AppendLine("\t\tIntrq.T16\t=\t0;");
                // Adj_32K_Flag starts at 8 and each tick adds 1; at the 8th tick it reaches 16,
                // and 16 & 15 is 0, so ZF is set and Second goes from 0xFF to 0 after half a
                // second. Later seconds follow every 16 ticks, at 32, 48 and so on, and because
                // 256 is a multiple of 16 the byte wrapping keeps that spacing.
                stringBuilder.AppendLine("\t\tAdj_32K_Flag++;");
                stringBuilder.AppendLine("\t\tA\t=\tAdj_32K_Flag & (Hz_1S -1);");
                stringBuilder.AppendLine("\t\tif (ZF)\tSecond++;");
                stringBuilder.AppendLine("\t\t//...");
                stringBuilder.AppendLine("\t}");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("\tpopaf;");
                stringBuilder.AppendLine("}");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine();

                // Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on
                // .NET Core and later, and GetBytes writes no byte-order mark.
                byte[] writeByte = Encoding.Default.GetBytes(stringBuilder.ToString());
                writer.Write(writeByte, 0, writeByte.Length);
            }
        }

        /// <summary>
        /// Same header as Frame5: only System_Clock is active, taken from args.SysClock, and the
        /// ADC example sits inside a block comment.
        /// </summary>
        private  void minic_extern_file(string file)
        {
            StringBuilder stringBuilder = new StringBuilder();

            using (FileStream writer = new FileStream(file, FileMode.Create))
            {
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("System_Clock\tEQU\t" + args.SysClock + "\t//\tUsed at UART, PS2, ...");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("/*\t//\tA example for use ADCRH & ADCR");
                stringBuilder.AppendLine("#if\tdefined(ADCC)");
                stringBuilder.AppendLine("\t#if defined(ADCR)");
                stringBuilder.AppendLine("\t\tADCRH\tEQU\t\tADCR");
                stringBuilder.AppendLine("\t\tADCRL\tEQU\t\t0");
                stringBuilder.AppendLine("\t#else");
                stringBuilder.AppendLine("\t\tADCR\tEQU\t\tADCRH");
                stringBuilder.AppendLine("\t#endif");
                stringBuilder.AppendLine("#endif");
                stringBuilder.AppendLine("*/");

                byte[] writeByte = Encoding.Default.GetBytes(stringBuilder.ToString());
                writer.Write(writeByte, 0, writeByte.Length);
            }
        }

        /// <summary>
        /// Writes the .CHIP line from args.Chip and directives that name FPPA0 and Interrupt, so
        /// those function names in the main file cannot be renamed on their own.
        /// </summary>
        private void minic_pre_file(string file)
        {
            StringBuilder stringBuilder = new StringBuilder();

            using (FileStream writer = new FileStream(file, FileMode.Create))
            { 
                stringBuilder.AppendLine();
                stringBuilder.AppendLine(".CHIP\t" + args.Chip);
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("//\t----------- IMPORTANT -------------");
                stringBuilder.AppendLine("//\tPlease don't change the follow code");
                stringBuilder.AppendLine("//\tIt only be used for internal Mini-C");
                stringBuilder.AppendLine("//\t-----------------------------------");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("\t.JMP\tFPPA0\t<?>, 0");
                stringBuilder.AppendLine(".ROMADR\t0x10");
                stringBuilder.AppendLine("\t.PUT\tInterrupt <reti>, 8");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine();

                byte[] writeByte = Encoding.Default.GetBytes(stringBuilder.ToString());
                writer.Write(writeByte, 0, writeByte.Length);
            }
             
        }

        /// <summary>
        /// Lists the project's files in INI-style sections with a "~" prefix, e.g. "~Rtc.C" for
        /// Project "Rtc"; the names must match those built in GeneratorCode.
        /// </summary>
        private void minic_prj_file(string file)
        {
            StringBuilder stringBuilder = new StringBuilder();

            using (FileStream writer = new FileStream(file, FileMode.Create))
            {
                stringBuilder.AppendLine("[INI]");
                stringBuilder.AppendLine("PROJECT=PRE_FILE");
                stringBuilder.AppendLine("[LINKS]");
                stringBuilder.AppendLine("~" + args.Project + ".C");
                stringBuilder.AppendLine("[HEAD]");
                stringBuilder.AppendLine("~extern.h");
                stringBuilder.AppendLine("[DEPEND]");
                stringBuilder.AppendLine("~" + args.Project + ".PRE");
                stringBuilder.AppendLine("[PRE]");
                stringBuilder.AppendLine("~" + args.Project + ".PRJ");
                stringBuilder.AppendLine("~" + args.Project + ".PRE");

                byte[] writeByte = Encoding.Default.GetBytes(stringBuilder.ToString());
                writer.Write(writeByte, 0, writeByte.Length);
            }


              
        }


    }
}
