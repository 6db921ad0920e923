/*
 * Writes a four-file starter project for a Mini-C toolchain into Location\Project: a C source with
 * a once-per-second real-time clock, an extern.h header, a .PRJ project list and a .PRE chip and
 * startup file. The constructor only stores the Argument object, and GeneratorCode then reads its
 * Location, Project, WatchDog, Pa5Reset, SysClock and Chip values while emitting each file. Every
 * writer follows the same pattern: build the text in a StringBuilder, encode it with
 * Encoding.Default and write it through a FileStream opened with FileMode.Create, which overwrites
 * an existing file of that name. The file names chosen in GeneratorCode reappear inside the .PRJ
 * text, and the function names FPPA0 and Interrupt in the C source are named again in the .PRE
 * text, so each pair has to change together.
 */
using System.Collections.Generic;
using System.Text;
using Wizard.Models;
using System.Windows.Forms;
using System.IO;

namespace Wizard.Frames
{
    public class Frame5
    {
        /// <summary>
        /// Shared by all four writers; nothing checks it for null, so a null value fails with a
        /// NullReferenceException on the first property read in GeneratorCode.
        /// </summary>
        private Argument args;

        public Frame5(Argument args)
        {
            this.args = args;
        }
        /// <summary>
        /// Paths are joined with a backslash, e.g. Location "C:\Work" and Project "Clock" give
        /// "C:\Work\Clock\Clock.C", "C:\Work\Clock\extern.h", "C:\Work\Clock\Clock.PRJ" and
        /// "C:\Work\Clock\Clock.PRE". The project folder is not created here and FileStream does
        /// not create it, so it must already exist; an exception in any writer stops the later ones
        /// and leaves the earlier files on disk.
        /// </summary>
        public void GeneratorCode()
        {

            minic_main_file(args.Location + "\\" + args.Project + "\\" + args.Project + ".C");
            minic_extern_file(args.Location + "\\" + args.Project + "\\" + "extern.h");
            minic_prj_file(args.Location + "\\" + args.Project + "\\" + args.Project + ".PRJ");
            minic_pre_file(args.Location + "\\" + args.Project + "\\" + args.Project + ".PRE");
        }
        /// <summary>
        /// Emits the firmware source: FPPA0 sets up the 32 kHz crystal, starts the clock at
        /// 00:00:00 on Day 1, Month 1, Year 1, starts T16 and enables its interrupt, then idles in
        /// an empty loop, while Interrupt counts seconds and carries them into minutes, hours,
        /// days, months and years. Only the clkmd line depends on args.
        /// </summary>
        private void minic_main_file(string file)
        {
            StringBuilder stringBuilder = new StringBuilder();

            // The file is created or truncated as soon as this stream opens, before any text is
            // built, and it is closed when the using block ends.
            using (FileStream writer = new FileStream(file, FileMode.Create)) 
            {
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("#include\t\"extern.h\"");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("BYTE\tSecond, Minutes, Hours, Day, Month, Year;");
                stringBuilder.AppendLine();

                stringBuilder.AppendLine("void\tFPPA0 (void)");
                stringBuilder.AppendLine("{");
                stringBuilder.AppendLine("\t.ADJUST_IC\tDISABLE\t\t\t\t//\tNo adjust IHRCR, WatchDog Enable");
                stringBuilder.AppendLine("\tclkmd.En_WatchDog\t=\t0;\t\t//\tdisable\twatch-dog");
                stringBuilder.AppendLine("\t$ eoscr\tEnable, 32KHz;\t\t\t//\t~ 32K Hz Crystal");
                stringBuilder.AppendLine("\tSecond\t=\t0;\tMinutes\t=\t0;\tHours\t=\t0;");
                stringBuilder.AppendLine("\tDay\t\t=\t1;\tMonth\t=\t1;\tYear\t=\t1;");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("\t$ T16M\tEOSC, /1, BIT14;\t\t//\t32768 / 1 / 2^15 = 1 Hz, so, 1S generate interrupt");
                stringBuilder.AppendLine("\tWORD\tcount\t=\t0;\t\t\t//\t2^14 / 32768 = 0.5S, \tgenerate first interrupt");
                stringBuilder.AppendLine("\tstt16\tcount;");
                stringBuilder.AppendLine("\tIntrq.T16\t=\t0;");
                stringBuilder.AppendLine("\twait1\tIntrq.T16;");
                stringBuilder.AppendLine();

                // The value is a fixed-width binary literal followed by its generated comment;
                // counting from the leading 0 at index 0 with underscores included, indexes 11 and
                // 13 are the last two digits of "0B101_00_1_0_0", so the Remove/Insert pairs below
                // rely on this exact layout. Changing any character before index 13 shifts the
                // digits the options flip.
                string clkmdValue = "0B101_00_1_0_0;\t\t//\tEOSC ILRC";

                if (args.WatchDog)
                {
                    // Flips the second-to-last digit, giving "0B101_00_1_1_0"; " WatchDog" is
                    // appended after the existing comment text, so it lengthens the generated
                    // comment without moving the digits.
                    clkmdValue = clkmdValue.Remove(11, 1).Insert(11, "1");
                    clkmdValue += " WatchDog";
                }
                // Both options only append to the end of the string, so the order of the two
                // blocks does not matter; with both set the emitted line is "clkmd   =
                // 0B101_00_1_1_1;" followed by the comment "EOSC ILRC WatchDog Reset". The PA.5
                // input and wait lines are written here, ahead of the clkmd line, so in the
                // generated program they run before clkmd is assigned.
                if (args.Pa5Reset)
                {
                    stringBuilder.AppendLine("    $ PA.5  IN,PH;");
                    stringBuilder.AppendLine("    .Wait1  PA.5;");
                    // Flips the last digit, e.g. "0B101_00_1_0_1" when only this option is on.
                    clkmdValue = clkmdValue.Remove(13, 1).Insert(13, "1");
                    clkmdValue += " Reset";
                }
                  

                // With neither option set, the template goes out unchanged as "0B101_00_1_0_0"
                // with the comment "EOSC ILRC".
                stringBuilder.AppendLine("    clkmd   =   " + clkmdValue);
                stringBuilder.AppendLine();

                // T16 is the only interrupt source enabled, and INTRQ is cleared before engint so
                // requests raised during setup are dropped first.
                stringBuilder.AppendLine("\t$ INTEN\tT16");
                stringBuilder.AppendLine("\tINTRQ\t=\t0;");
                stringBuilder.AppendLine("\tengint");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("\t//\tInsert Initial Code");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine();
                // The main loop is left empty for user code, and the wdreset line is emitted
                // commented out.
                stringBuilder.AppendLine("\twhile (1)");
                stringBuilder.AppendLine("\t{");

                stringBuilder.AppendLine("//\t\t...");
                stringBuilder.AppendLine("//\t\twdreset;");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("\t}");
                stringBuilder.AppendLine("}");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine();

                // Runs on each T16 request and advances the calendar by one second; pushaf and
                // popaf wrap the whole body, so anything added inside must stay between them.
                stringBuilder.AppendLine("void\tInterrupt (void)");
                stringBuilder.AppendLine("{");
                stringBuilder.AppendLine("\tpushaf;");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("\tif (Intrq.T16)");
                stringBuilder.AppendLine("\t{");
                stringBuilder.AppendLine("\t\tIntrq.T16\t=\t0;");
                stringBuilder.AppendLine("\t\tSecond++;");
                // Each unit resets to 0 and carries into the next when it reaches its limit: 60
                // seconds, 60 minutes, 24 hours.
                stringBuilder.AppendLine("\t\tif (Second >= 60)");
                stringBuilder.AppendLine("\t\t{");
                stringBuilder.AppendLine("\t\t\tSecond\t=\t0;");
                stringBuilder.AppendLine("\t\t\tMinutes++;");
                stringBuilder.AppendLine("\t\t\tif (Minutes >= 60)");
                stringBuilder.AppendLine("\t\t\t{");
                stringBuilder.AppendLine("\t\t\t\tMinutes\t=\t0;");
                stringBuilder.AppendLine("\t\t\t\tHours++;");
                stringBuilder.AppendLine("\t\t\t\tif (Hours >= 24)");
                stringBuilder.AppendLine("\t\t\t\t{");
                stringBuilder.AppendLine("\t\t\t\t\tHours\t=\t0;");
                stringBuilder.AppendLine("\t\t\t\t\tDay++;");
                // Day is tested after the increment, so Day == 29 means the 28th has just ended:
                // February rolls over to March 1 here unless Year is 4, the leap year of the 1..4
                // Year cycle. For Year 4, the Day == 30 branch below rolls February over through
                // the same add_month label.
                stringBuilder.AppendLine("\t\t\t\t\tif (Day == 29)");
                stringBuilder.AppendLine("\t\t\t\t\t{");
                stringBuilder.AppendLine("\t\t\t\t\t\tif ( (Month == 2) && (Year != 4) )");
                stringBuilder.AppendLine("\t\t\t\t\t\t{");
                stringBuilder.AppendLine("add_month:\t\t\t\t\tDay\t=\t1;\tMonth++;");
                stringBuilder.AppendLine("\t\t\t\t\t\t}");
                stringBuilder.AppendLine("\t\t\t\t\t}");
                stringBuilder.AppendLine("\t\t\t\t\telse if (Day == 30)");
                stringBuilder.AppendLine("\t\t\t\t\t{");
                stringBuilder.AppendLine("\t\t\t\t\t\tif (Month == 2)\tgoto add_month;");
                stringBuilder.AppendLine("\t\t\t\t\t}");
                // Day 31 ends April, June, September and November; in any other month the switch
                // falls through and the date stays on day 31.
                stringBuilder.AppendLine("\t\t\t\t\telse if (Day == 31)");
                stringBuilder.AppendLine("\t\t\t\t\t{");
                stringBuilder.AppendLine("\t\t\t\t\t\tswitch (Month)");
                stringBuilder.AppendLine("\t\t\t\t\t\t{");
                stringBuilder.AppendLine("\t\t\t\t\t\tcase 4 :\tgoto add_month;");
                stringBuilder.AppendLine("\t\t\t\t\t\tcase 6 :\tgoto add_month;");
                stringBuilder.AppendLine("\t\t\t\t\t\tcase 9 :\tgoto add_month;");
                stringBuilder.AppendLine("\t\t\t\t\t\tcase 11 :\tgoto add_month;");
                stringBuilder.AppendLine("\t\t\t\t\t\t}");
                stringBuilder.AppendLine("\t\t\t\t\t}");
                // Day 32 ends the remaining months; for Month 12 it starts Day 1, Month 1 of the
                // next Year, which wraps from 4 back to 1, e.g. 31 December of Year 4 becomes 1
                // January of Year 1.
                stringBuilder.AppendLine("\t\t\t\t\telse if (Day >= 32)");
                stringBuilder.AppendLine("\t\t\t\t\t{");
                stringBuilder.AppendLine("\t\t\t\t\t\tif (Month < 12) goto add_month;");
                stringBuilder.AppendLine("\t\t\t\t\t\tDay\t=\t1;\tMonth\t=\t1;");
                stringBuilder.AppendLine("\t\t\t\t\t\tYear++;\tif (Year >= 5) Year = 1;");
                stringBuilder.AppendLine("\t\t\t\t\t}");
                stringBuilder.AppendLine("\t\t\t\t}");
                stringBuilder.AppendLine("\t\t\t}");
                stringBuilder.AppendLine("\t\t}");
                stringBuilder.AppendLine("\t}");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine("\tpopaf;");
                stringBuilder.AppendLine("}");
                stringBuilder.AppendLine();
                stringBuilder.AppendLine();
                // Encoding.Default is the system ANSI code page on .NET Framework and UTF-8 on
                // .NET Core and later, and GetBytes writes no byte-order mark; this template is
                // plain ASCII, so the output is the same under either.
                byte[] writeByte = Encoding.Default.GetBytes(stringBuilder.ToString());
                writer.Write(writeByte, 0, writeByte.Length);
            }
        }

        /// <summary>
        /// Writes a header with one active definition, System_Clock, built from args.SysClock by
        /// string concatenation, so a null value leaves the EQU with an empty operand. The ADC
        /// example after it is emitted inside a block comment and has no effect unless the user
        /// uncomments it.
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
        /// Writes the .CHIP line from args.Chip, then the fixed directives: a .JMP to FPPA0 with 0,
        /// .ROMADR 0x10 and a .PUT of Interrupt with reti and 8. FPPA0 and Interrupt are the
        /// function names emitted by minic_main_file.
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
        /// Writes an INI-style list: the .C file under LINKS, extern.h under HEAD, the .PRE file
        /// under DEPEND, and the .PRJ and .PRE files under PRE, each prefixed with "~"; for Project
        /// "Clock" the LINKS entry is "~Clock.C". The text holds only names, so these entries must
        /// match the paths built in GeneratorCode.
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
