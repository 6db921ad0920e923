/*
 * Generates a Mini-C starter project built around a real-time clock driven by the external crystal
 * oscillator. GeneratorCode writes the main source, header, project manifest and .PRE file into
 * Location\Project, and each file's text is built whole in a StringBuilder and written once. It
 * never reads CodeType, FppaCount or FppaIndex, so it always produces one FPPA0, one .JMP entry
 * and no Program_Mode. In the generated source, the date lives in byte counters that only the T16
 * interrupt advances. The main loop waits until that interrupt has counted its first second.
 */
using System;
using System.Text;
using Wizard.Models;
using System.IO;

namespace Wizard.Frames
{
    public class Frame1
    {
        /// <summary>
        /// The writers read this for paths, chip, clock value and the two optional init blocks.
        /// </summary>
        private Argument args;
        public Frame1(Argument args)
        {
            this.args = args;
        }

        /// <summary>
        /// Writes four files in a fixed order, joining paths with backslashes: Location C:\Work and
        /// Project Rtc give C:\Work\Rtc\Rtc.C. If the Location\Project folder is missing, the first
        /// FileStream throws and no file is written.
        /// </summary>
        public void GeneratorCode()
        {
            minic_main_file(args.Location + "\\" + args.Project + "\\" + args.Project + ".C");
            minic_extern_file(args.Location + "\\" + args.Project + "\\extern.h");
            minic_prj_file(args.Location + "\\" + args.Project + "\\" + args.Project + ".PRJ");
            minic_pre_file(args.Location + "\\" + args.Project + "\\" + args.Project + ".PRE");
        }
        /// <summary>
        /// Writes the clock source. The Hz_1S switch in the generated text selects 16 interrupts
        /// per second (the active choice) or 1. The matching #if blocks keep the timer divider, the
        /// Adj_32K_Flag counter and the interrupt's tick filter in step.
        /// </summary>
        private void minic_main_file(String file)
        {
            StringBuilder sb = new StringBuilder();
            using (FileStream fs = new FileStream(file, FileMode.Create))
            {
                sb.AppendLine();
                sb.AppendLine("#include\t\"extern.h\"");
                sb.AppendLine();
                sb.AppendLine();

                sb.AppendLine("//Hz_1S\tEQU\t\t1\t\t\t\t\t//\tevery 1 S, generate 1 event, only for RTC");
                sb.AppendLine("Hz_1S\tEQU\t\t16\t\t\t\t\t//\tevery 1 S, generate 16 event, so, you can do more thing between 1S");
                sb.AppendLine("#if\tHz_1S == 16");
                sb.AppendLine("\tBYTE\tAdj_32K_Flag;");
                sb.AppendLine("#endif");
                sb.AppendLine("BYTE\tSecond, Minutes, Hours, Day, Month, Year;");
                sb.AppendLine();

                sb.AppendLine("void\tFPPA0 (void)");
                sb.AppendLine("{");

                sb.AppendLine("\t.ADJUST_IC\tSYSCLK=IHRC/4\t\t//\tSYSCLK=IHRC/4");
                sb.AppendLine("\t$ eoscr\tEnable, 32KHz;\t\t\t//\t~ 32K Hz Crystal");
                // Second starts at 0xFF as a not-ready marker. The wait loop further down spins
                // until the first counted tick in the interrupt changes it.
                sb.AppendLine("\tSecond\t=\t0xFF;\tMinutes\t=\t0;\tHours\t=\t0;");
                sb.AppendLine("\tDay\t\t=\t1;\t\tMonth\t=\t1;\tYear\t=\t1;");
                sb.AppendLine();
                sb.AppendLine("#if\t\tHz_1S == 16");
                sb.AppendLine("\t$ T16M\tEOSC, /1, BIT10;\t\t//\t32768 / 1 / 2^11 = 1/16 Hz, so, 1S generate 16 interrupt");
                // Worked timing for Hz_1S 16: the flag starts at 8, and each interrupt increments
                // it and tests its low four bits (Hz_1S - 1 = 15). It first reaches 16 after 8
                // interrupts, so the first second ticks after 8/16 = 0.5 s, and later ones every
                // 16 interrupts.
                sb.AppendLine("\tAdj_32K_Flag\t=\t8;\t\t\t//\t1/16 S * (16-8) = 0.5 S");
                sb.AppendLine("\t\t\t\t\t\t\t\t\t//\tAdj_32K_Flag must between 0 ~ 8 at initial.");
                sb.AppendLine("\t\t\t\t\t\t\t\t\t//\tif has any question, can email to fae@chipmaker.example");
                sb.AppendLine("#elseif\tHz_1S == 1");
                sb.AppendLine("\t$ T16M\tEOSC, /1, BIT14;\t\t//\t32768 / 1 / 2^15 = 1 Hz, so, 1S generate interrupt");
                sb.AppendLine("#else");
                sb.AppendLine("\t??\t\t\t\t\t\t\t\t//\tYou can select other frequency");
                sb.AppendLine("#endif");
                sb.AppendLine("\tWORD\tcount\t=\t0;");
                sb.AppendLine("\tstt16\tcount;");
                // Same optional watchdog and PA.5 reset lines as the multi-FPPA Mini-C template,
                // placed after the timer setup and before interrupts are enabled.
                if (args.WatchDog)
                {
                    sb.AppendLine("\tclkmd.En_WatchDog\t=\t1;\t\t//\tWatchDog Enable");
                }

                if (args.Pa5Reset)
                {
                    sb.AppendLine("    $ PA.5  IN,PH;");
                    sb.AppendLine("    .Wait1  PA.5;");
                    sb.AppendLine("\tclkmd.En_Reset\t=\t1;\t\t\t//\tPA.5 as Reset pin");
                }
                sb.AppendLine();
                sb.AppendLine("\t$ INTEN\tT16");
                sb.AppendLine("\tINTRQ\t=\t0;");
                sb.AppendLine("\tengint");
                sb.AppendLine();
                sb.AppendLine("\t//\tInsert Initial Code");
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine("\twhile (Second == 0xFF)\tNULL;\t\t//\tWait 32768 ready");
                sb.AppendLine();
                sb.AppendLine("\twhile (1)");
                sb.AppendLine("\t{");
                sb.AppendLine("//\t\t...");
                sb.AppendLine("\t\tclkmd\t=\t0xB4;\t\t\t//\tInto EOSC = 32K");
                sb.AppendLine("\t\tclkmd.4\t=\t0;\t\t\t\t//\tclose IHRC");
                sb.AppendLine("//\t\t...\t");
                sb.AppendLine("\t\tclkmd\t=\t0x14;\t\t\t//\tInto IHRC = 4 MIPS");
                sb.AppendLine("//\t\t...");
                sb.AppendLine("//\t\twdreset;");
                sb.AppendLine();
                sb.AppendLine("\t}");
                sb.AppendLine("}");
                sb.AppendLine();
                sb.AppendLine();

                // Interrupt template. For any Hz_1S other than 1, only every Hz_1S-th T16 request
                // advances Second. With Hz_1S 1 the preprocessor drops the filter, so every
                // request counts.
                sb.AppendLine("void\tInterrupt (void)");
                sb.AppendLine("{");
                sb.AppendLine("\tpushaf;");
                sb.AppendLine();
                sb.AppendLine("\tif (Intrq.T16)");
                sb.AppendLine("\t{");
                sb.AppendLine("\t\tIntrq.T16\t=\t0;");
                sb.AppendLine("#if\tHz_1S != 1");
                sb.AppendLine("\t\tAdj_32K_Flag++;");
                sb.AppendLine("\t\tA\t=\tAdj_32K_Flag & (Hz_1S -1);");
                sb.AppendLine("\t\tif (ZF)");
                sb.AppendLine("#endif");
                sb.AppendLine("\t\t{");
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
                // Calendar rollover: February ends after day 28 unless Year is 4, in which case
                // Day reaches 29 and rolls at 30. April, June, September and November roll at 31,
                // and other months roll at 32. December's rollover resets to 1/1 and cycles Year
                // through 1..4. Example: 23:59:59 on Day 28, Month 2, Year 2 becomes Day 1, Month
                // 3.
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
                byte[] buf = Encoding.Default.GetBytes(sb.ToString());
                fs.Write(buf, 0, buf.Length);
            }
        }

        /// <summary>
        /// Clock-project header: System_Clock from SysClock plus the commented ADC example. It has
        /// no Program_Mode because this template runs only FPPA0.
        /// </summary>
        private void minic_extern_file(String file)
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

                byte[] buf = Encoding.Default.GetBytes(sb.ToString());
                fs.Write(buf, 0, buf.Length);
            }
        }

        /// <summary>
        /// A single .JMP entry for FPPA0, matching the one FPPA function in the clock source. The
        /// interrupt vector is placed at .ROMADR 0x10, as in the multi-FPPA template.
        /// </summary>
        private void minic_pre_file(String file)
        {
            StringBuilder sb = new StringBuilder();
            using (FileStream fs = new FileStream(file, FileMode.Create))
            {
                sb.AppendLine();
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
                byte[] buf = Encoding.Default.GetBytes(sb.ToString());
                fs.Write(buf, 0, buf.Length);
            }
        }

        /// <summary>
        /// The manifest names the same ~Project files that GeneratorCode writes, so a renamed
        /// output needs its entry changed here too.
        /// </summary>
        private void minic_prj_file(String file)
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

                byte[] buf = Encoding.Default.GetBytes(sb.ToString());
                fs.Write(buf, 0, buf.Length);
            }
        }

    }
}
