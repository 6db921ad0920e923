using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Wizard.Models;

namespace Wizard.Frames
{
    /// <summary>
    /// Same four files as Frame3, but the main file adds a seconds and calendar counter driven by
    /// the T16 interrupt.
    /// </summary>
    public class Frame4
    {
        private Argument args;

        public Frame4(Argument args)
        {
            this.args = args;
        }

        #region Generator

        /// <summary>
        /// Same path rule as Frame3: the project folder must exist, and a failure stops the later
        /// files.
        /// </summary>
        public void GeneratorCode()
        {
            minic_main_file(args.Location + "\\" + args.Project + "\\" + args.Project + ".C");

            minic_extern_file(args.Location + "\\" + args.Project + "\\extern.h");

            minic_prj_file(args.Location + "\\" + args.Project + "\\" + args.Project + ".PRJ");

            minic_pre_file(args.Location + "\\" + args.Project + "\\" + args.Project + ".PRE");
        }

        private void minic_main_file(string file)
        {
            StringBuilder sb = new StringBuilder();

            using (FileStream fs = new FileStream(file, FileMode.Create))
            {
                sb.AppendLine();
                sb.AppendLine("#include\t\"extern.h\"");
                sb.AppendLine();
                sb.AppendLine();
                // Sec_Cnt collects timer ticks between seconds. Year runs 1 to 4, and 4 is the
                // year the February check treats as leap.
                sb.AppendLine("WORD\tSec_Cnt;");
                sb.AppendLine("BYTE\tSecond, Minutes, Hours, Day, Month, Year;");
                sb.AppendLine();
                sb.AppendLine("void\tFPPA0 (void)");
                sb.AppendLine("{");
                sb.AppendLine("\t.ADJUST_IC\tDISABLE\t\t\t\t//\tNo adjust IHRCR, WatchDog Enable");
                sb.AppendLine("\tclkmd.En_WatchDog\t=\t0;\t\t//\tdisable\twatch-dog");
                sb.AppendLine();
                sb.AppendLine("\t$ eoscr\tEnable, 16MHz;\t\t\t//\t4M ~ 16M Hz Crystal");
                sb.AppendLine("\tSecond\t=\t0;\tMinutes\t=\t0;\tHours\t=\t0;");
                sb.AppendLine("\tDay\t\t=\t1;\tMonth\t=\t1;\tYear\t=\t1;");
                sb.AppendLine();
                sb.AppendLine("\t$ T16M\tEOSC, /1, BIT15;\t\t//\t2^16 = 65536 clock");
                // Sec_Cnt first serves as the T16 preload for the startup wait, then is reset to 0
                // so it can count toward seconds.
                sb.AppendLine("\tSec_Cnt\t=\t0xE000;\t\t\t\t//\tcount from 0xE000 to 0x0000, length 0x2000 = 8196");
                sb.AppendLine("\t\t\t\t\t\t\t\t\t//\tGenerate INTRQ.2.");
                sb.AppendLine("\tstt16\t\tSec_Cnt;\t\t\t//\tclear count");
                sb.AppendLine("\tSec_Cnt\t=\t0;");
                sb.AppendLine("\tIntrq.T16\t=\t0;");
                sb.AppendLine("\twait1\tIntrq.T16;");
                sb.AppendLine();
                // Indices 11 and 13 are the last two binary digits of the literal. They only hold
                // while the literal keeps this layout, and the appended words end up inside the
                // generated comment.
                string clkmdValue = "0B101_00_1_0_0;\t\t//\tEOSC ILRC";
                if (args.WatchDog)
                {
                    clkmdValue = clkmdValue.Remove(11, 1).Insert(11, "1");
                    clkmdValue += " WatchDog";
                }
                if (args.Pa5Reset)
                {
                    sb.AppendLine("    $ PA.5  IN,PH;");
                    sb.AppendLine("    .Wait1  PA.5;");
                    clkmdValue = clkmdValue.Remove(13, 1).Insert(13, "1");
                    clkmdValue += " Reset";
                }
                sb.AppendLine("    clkmd   =   " + clkmdValue);
                sb.AppendLine();
                sb.AppendLine(" \t$ INTEN\tT16");
                // The startup wait leaves the T16 request set. INTRQ is cleared before engint so
                // that stale request does not fire at once.
                sb.AppendLine("\tINTRQ\t=\t0;");
                sb.AppendLine("\tengint");
                sb.AppendLine();
                sb.AppendLine("\t//\tInsert Initial Code");
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine("\twhile (1)");
                sb.AppendLine("\t{");
                sb.AppendLine("//\t\t...");
                sb.AppendLine("//\t\twdreset;");
                sb.AppendLine();
                sb.AppendLine("\t}");
                sb.AppendLine("}");
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine("void\tInterrupt (void)");
                sb.AppendLine("{");
                sb.AppendLine("\tpushaf;");
                sb.AppendLine();
                sb.AppendLine("\tif (Intrq.T16)");
                sb.AppendLine("\t{");
                sb.AppendLine("\t\tIntrq.T16\t=\t0;");
                // Each interrupt adds 128, and a second passes at 15625, about 122 interrupts.
                // val_Add is 65536 - 15625 = 49911, so the two-byte add sets CF exactly when
                // Sec_Cnt >= 15625. For example, 15700 + 49911 = 65611 sets the carry and leaves
                // 75. Steps are 128, so the remainder is always below 128 and fits the byte
                // Tmp_Cnt.
                sb.AppendLine("\t\tSec_Cnt\t+=\t128;");
                sb.AppendLine("\t\tval_Add\t=>\t0 - 15625;");
                sb.AppendLine("\t\tBYTE\tTmp_Cnt;");
                sb.AppendLine("\t\tTmp_Cnt\t=\tSec_Cnt$0 + val_Add;");
                sb.AppendLine("\t\tA\t\t=\tval_Add >> 8;");
                sb.AppendLine("\t\taddc\tA, Sec_Cnt$1;");
                sb.AppendLine("\t\tif (CF)");
                sb.AppendLine("\t\t{");
                sb.AppendLine("\t\t\tSec_Cnt\t=\tTmp_Cnt;");
                sb.AppendLine("\t\t\tSecond++;");
                sb.AppendLine("\t\t\tif (Second >= 60)");
                sb.AppendLine("\t\t\t{");
                sb.AppendLine("\t\t\t\tSecond\t=\t0;");
                sb.AppendLine("\t\t\t\tMinutes++;");
                sb.AppendLine("\t\t\t\tif (Minutes >= 60)");
                sb.AppendLine("\t\t\t\t{");
                sb.AppendLine("\t\t\t\t\tMinutes\t=\t0;");
                sb.AppendLine("\t\t\t\t\tHours++;");
                sb.AppendLine("\t\t\t\t\tif (Hours >= 24)");
                sb.AppendLine("\t\t\t\t\t{");
                sb.AppendLine("\t\t\t\t\t\tHours\t=\t0;");
                sb.AppendLine("\t\t\t\t\t\tDay++;");
                // Day 29 ends February unless Year is 4, and day 30 always ends it. Day 31 ends
                // April, June, September and November, and day 32 ends the rest. December also
                // advances Year and wraps 5 back to 1. add_month is the shared Day = 1, Month++
                // path.
                sb.AppendLine("\t\t\t\t\t\tif (Day == 29)");
                sb.AppendLine("\t\t\t\t\t\t{");
                sb.AppendLine("\t\t\t\t\t\t\tif ( (Month == 2) && (Year != 4) )");
                sb.AppendLine("\t\t\t\t\t\t\t{");
                sb.AppendLine("add_month:\t\t\t\t\t\tDay\t=\t1;\tMonth++;");
                sb.AppendLine("\t\t\t\t\t\t\t}");
                sb.AppendLine("\t\t\t\t\t\t}");
                sb.AppendLine("\t\t\t\t\t\telse if (Day == 30)");
                sb.AppendLine("\t\t\t\t\t\t{");
                sb.AppendLine("\t\t\t\t\t\t\tif (Month == 2)\tgoto add_month;");
                sb.AppendLine("\t\t\t\t\t\t}");
                sb.AppendLine("\t\t\t\t\t\telse if (Day == 31)");
                sb.AppendLine("\t\t\t\t\t\t{");
                sb.AppendLine("\t\t\t\t\t\t\tswitch (Month)");
                sb.AppendLine("\t\t\t\t\t\t\t{");
                sb.AppendLine("\t\t\t\t\t\t\tcase 4 :\tgoto add_month;");
                sb.AppendLine("\t\t\t\t\t\t\tcase 6 :\tgoto add_month;");
                sb.AppendLine("\t\t\t\t\t\t\tcase 9 :\tgoto add_month;");
                sb.AppendLine("\t\t\t\t\t\t\tcase 11 :\tgoto add_month;");
                sb.AppendLine("\t\t\t\t\t\t\t}");
                sb.AppendLine("\t\t\t\t\t\t}");
                sb.AppendLine("\t\t\t\t\t\telse if (Day >= 32)");
                sb.AppendLine("\t\t\t\t\t\t{");
                sb.AppendLine("\t\t\t\t\t\t\tif (Month < 12) goto add_month;");
                sb.AppendLine("\t\t\t\t\t\t\tDay\t=\t1;\tMonth\t=\t1;");
                sb.AppendLine("\t\t\t\t\t\t\tYear++;\tif (Year >= 5) Year = 1;");
                sb.AppendLine("\t\t\t\t\t\t}");
                sb.AppendLine("\t\t\t\t\t}");
                sb.AppendLine("\t\t\t\t}");
                sb.AppendLine("\t\t\t}");
                sb.AppendLine("\t\t}");
                sb.AppendLine("\t}");
                sb.AppendLine();
                sb.AppendLine("\tpopaf;");
                sb.AppendLine("}");
                sb.AppendLine();
                sb.AppendLine();

                byte[] bs = Encoding.Default.GetBytes(sb.ToString());

                fs.Write(bs, 0, bs.Length);
            }
        }

        private void minic_extern_file(string file)
        {
            StringBuilder sb = new StringBuilder();

            using (FileStream fs = new FileStream(file, FileMode.Create))
            {
                sb.AppendLine();
                sb.AppendLine("System_Clock\tEQU\t" + args.SysClock + "\t//\tUsed at UART, PS2, ...");
                sb.AppendLine();
                sb.AppendLine("/*\t//\tA example for use ADCRH & ADCR");
                sb.AppendLine("#if\tdefined(ADCC)");
                sb.AppendLine("\t#if defined(ADCR)");
                sb.AppendLine("\t\tADCRH\tEQU\t\tADCR");
                sb.AppendLine("\t\tADCRL\tEQU\t\t0");
                sb.AppendLine("\t#else");
                sb.AppendLine("\t\tADCR\tEQU\t\tADCRH");
                sb.AppendLine("\t#endif");
                sb.AppendLine("#endif");
                sb.AppendLine("*/");

                byte[] bs = Encoding.Default.GetBytes(sb.ToString());

                fs.Write(bs, 0, bs.Length);
            }
        }

        private void minic_pre_file(string file)
        {
            StringBuilder sb = new StringBuilder();

            using (FileStream fs = new FileStream(file, FileMode.Create))
            {
                sb.AppendLine();
                // Chip is written verbatim, and FPPA0 and Interrupt below must match the main
                // file.
                sb.AppendLine(".CHIP\t" + args.Chip);
                sb.AppendLine();
                sb.AppendLine("//\t----------- IMPORTANT -------------");
                sb.AppendLine("//\tPlease don't change the follow code");
                sb.AppendLine("//\tIt only be used for internal Mini-C");
                sb.AppendLine("//\t-----------------------------------");
                sb.AppendLine();
                sb.AppendLine("\t.JMP\tFPPA0\t<?>, 0");
                sb.AppendLine(".ROMADR\t0x10");
                sb.AppendLine("\t.PUT\tInterrupt <reti>, 8");
                sb.AppendLine();
                sb.AppendLine();

                byte[] bs = Encoding.Default.GetBytes(sb.ToString());

                fs.Write(bs, 0, bs.Length);
            }
        }

        /// <summary>
        /// Entries must match the file names built in GeneratorCode.
        /// </summary>
        private void minic_prj_file(string file)
        {
            StringBuilder sb = new StringBuilder();

            using (FileStream fs = new FileStream(file, FileMode.Create))
            {
                sb.AppendLine("[INI]");
                sb.AppendLine("PROJECT=PRE_FILE");
                sb.AppendLine("[LINKS]");
                sb.AppendLine("~" + args.Project + ".C");
                sb.AppendLine("[HEAD]");
                sb.AppendLine("~extern.h");
                sb.AppendLine("[DEPEND]");
                sb.AppendLine("~" + args.Project + ".PRE");
                sb.AppendLine("[PRE]");
                sb.AppendLine("~" + args.Project + ".PRJ");
                sb.AppendLine("~" + args.Project + ".PRE");

                byte[] bs = Encoding.Default.GetBytes(sb.ToString());

                fs.Write(bs, 0, bs.Length);
            }
        }

        #endregion
    }
}
