/*
 * Writes a Mini-C starter project for a key-and-LED example into Location\Project: the main .C
 * source, extern.h, the .PRJ list and the .PRE chip file. GeneratorCode builds each path from the
 * Argument and calls one writer per file. Each writer builds the whole text in a StringBuilder,
 * encodes it with Encoding.Default and writes it in one call, replacing any file of that name. The
 * folder must already exist, because FileStream does not create it. The files refer to one another
 * by these fixed names.
 */
using System.IO;
using System.Text;
using Wizard.Models;

namespace Wizard.Frames
{
    /// <summary>
    /// 产生代码
    /// </summary>
    public class Frame7
    {
        /// <summary>
        /// Shared by all four writers and only read, never changed. A null value fails on first use
        /// in GeneratorCode.
        /// </summary>
        private Argument args = null;
        // 类的构造函数
        public Frame7(Argument args)
        {
            this.args = args;
        }

        /// <summary>
        /// 产生代码
        /// </summary>
        public void GeneratorCode()
        {
            // The project name is both the folder and the base of the .C, .PRJ and .PRE names, so
            // Location L and Project P put the source at L\P\P.C.
            minic_main_file(args.Location + "\\" + args.Project + "\\" + args.Project + ".C");
            minic_extern_file(args.Location + "\\" + args.Project + "\\" + "extern.h");
            // The write order does not matter, but the names built here must match those that
            // minic_prj_file lists.
            minic_prj_file(args.Location + "\\" + args.Project + "\\" + args.Project + ".PRJ");
            minic_pre_file(args.Location + "\\" + args.Project + "\\" + args.Project + ".PRE");
        }

        /// <summary>
        /// generate main file
        /// </summary>
        /// <param name="file">file name</param>
        private void minic_main_file(string file)
        {
            StringBuilder sb = new StringBuilder();

            // FileMode.Create opens the file before any text is built, truncating an existing file
            // or creating a new one. A missing folder throws DirectoryNotFoundException.
            using (FileStream fsw = new FileStream(file, FileMode.Create))
            {
                sb.AppendLine();
                sb.AppendLine("#include\t\"extern.h\"");
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine("void\tFPPA0 (void)");
                sb.AppendLine("{");
                // The clock line is fixed at IHRC/4 with a 16 MHz IHRC. It does not depend on the
                // SysClock typed into the wizard, which only reaches extern.h.
                sb.AppendLine("\t.ADJUST_IC\tSYSCLK=IHRC/4, IHRC=16MHz");
                // Each checkbox option adds lines only when checked; when unchecked, nothing is
                // emitted for it.
                if (args.WatchDog) { sb.AppendLine("\tclkmd.En_WatchDog\t=\t1;\t\t//\tWatchDog Enable"); }
                // The PA.5 reset option emits three lines: the pin as an input with pull-high, a
                // wait on it, then clkmd.En_Reset set.
                if (args.Pa5Reset)
                {
                    sb.AppendLine("    $ PA.5  IN,PH;");
                    sb.AppendLine("    .Wait1  PA.5;");
                    sb.AppendLine("\tclkmd.En_Reset\t=\t1;\t\t\t//\tPA.5 as Reset pin");
                }
                sb.AppendLine();
                sb.AppendLine("\tBIT\tp_Key_In\t:\tPA.0;");
                sb.AppendLine("\tBIT\tp_LED_Out\t:\tPA.1;");
                sb.AppendLine("\tPAPH\t=\t_FIELD(p_Key_In);");
                sb.AppendLine("\tPAC\t\t=\t_FIELD(p_LED_Out);");
                sb.AppendLine("\tPA\t\t=\t0;");
                sb.AppendLine();
                // Pin_flag holds the last accepted key level, seeded from the port at start-up,
                // and f_Key_In names its key bit.
                sb.AppendLine("\tBYTE\tPin_flag;");
                sb.AppendLine("\tBIT\t\tf_Key_In\t:\tPin_flag._BIT(p_Key_In);");
                sb.AppendLine("\tPin_flag\t\t\t=\tPA;");
                sb.AppendLine();
                // sys_flag packs the five one-bit flags that the loop below tests and sets.
                sb.AppendLine("\tBYTE\tsys_flag\t=\t0;");
                sb.AppendLine("\tBIT\t\tf_At_IHRC\t:\tsys_flag.0;");
                sb.AppendLine("\tBIT\t\tf_Req_ILRC\t:\tsys_flag.1;");
                sb.AppendLine("\tBIT\t\tf_0S1_Trig\t:\tsys_flag.2;");
                sb.AppendLine("\tBIT\t\tf_Key_Trig\t:\tsys_flag.3;");
                sb.AppendLine("\tBIT\t\tf_LED_On\t:\tsys_flag.4;");
                sb.AppendLine();
                sb.AppendLine("\t//\tInsert Initial Code");
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine("\twhile (1)");
                sb.AppendLine("\t{");
                sb.AppendLine("//\t\t...");
                sb.AppendLine("\t\tWORD\tT16_Cnt, T16_Base, T16_Key, Add_Base, Add_Key;");
                sb.AppendLine("\t\tBYTE\tILRC_Calu;");
                sb.AppendLine("\t\tif (clkmd.4)");
                sb.AppendLine("\t\t{\t//\tRun at IHRC");
                // With T16 at 16 MHz / 64 each tick is 4 us, so loop_100ms = 100 * 1000 / 4 =
                // 25000 (0x61A8) ticks and loop_20ms = 20 * 1000 / 4 = 5000 (0x1388).
                sb.AppendLine("\t\t\tc_T16_us\tEQU\t\t4\t\t//\t$ T16M\t\tIHRC, /64;");
                sb.AppendLine("\t\t\t\t\t\t\t\t\t\t//\tso\t16M Hz / 64 = 4 uS");
                sb.AppendLine();
                sb.AppendLine("\t\t\tc_100ms\t\tEQU\t\t100");
                sb.AppendLine("\t\t\tloop_100ms\tEQU\t\tc_100ms * 1000 / c_T16_us");
                sb.AppendLine("\t\t\t.echo\tloop_100ms = 0x%X:loop_100ms");
                // .errnz stops the build if loop_100ms exceeds 0x8000, because deadlines are
                // compared with a half-range test below. 25000 passes.
                sb.AppendLine("\t\t\t.errnz\tloop_100ms > 0x8000");
                sb.AppendLine();
                sb.AppendLine("\t\t\tc_20ms\t\tEQU\t\t20");
                sb.AppendLine("\t\t\tloop_20ms\tEQU\t\tc_20ms * 1000 / c_T16_us");
                sb.AppendLine("\t\t\t.echo\tloop_20ms = 0x%X:loop_20ms");
                sb.AppendLine();
                // Runs once after each switch to IHRC. It restarts T16 at zero and sets both
                // period lengths and the first deadlines, 25000 and 5000 ticks away.
                sb.AppendLine("\t\t\tif (! f_At_IHRC)");
                sb.AppendLine("\t\t\t{");
                sb.AppendLine("\t\t\t\tf_At_IHRC\t=\t1;");
                sb.AppendLine();
                sb.AppendLine("\t\t\t\t$ T16M\t\tIHRC, /64, BIT15;\t\t\t//\t16MHz / 64 = 4 uS");
                sb.AppendLine("\t\t\t\tT16_Cnt\t\t=\t0;");
                sb.AppendLine("\t\t\t\tstt16\t\tT16_Cnt;");
                sb.AppendLine("\t\t\t\tAdd_Base\t=\tloop_100ms;");
                sb.AppendLine("\t\t\t\tAdd_Key\t\t=\tloop_20ms;");
                sb.AppendLine("\t\t\t\tT16_Base\t=\tAdd_Base;");
                sb.AppendLine("\t\t\t\tT16_Key\t\t=\tAdd_Key;");
                sb.AppendLine("\t\t\t}");
                sb.AppendLine();
                // Switching to ILRC measures the slow clock. T16 is cleared, a 20 ms delay of
                // System_Clock / 50 cycles runs (using the value from extern.h), and the tick
                // count read back becomes Add_Key.
                sb.AppendLine("\t\t\tif (f_Req_ILRC)");
                sb.AppendLine("\t\t\t{");
                sb.AppendLine("\t\t\t\tf_Req_ILRC\t=\t0;");
                sb.AppendLine("\t\t\t\tf_At_IHRC\t=\t0;");
                sb.AppendLine("\t\t\t\tILRC_Calu\t=\t0;");
                sb.AppendLine();
                sb.AppendLine("\t\t\t\t$ T16M\t\tILRC, /1, BIT15;\t\t\t//\t32KHz / 1 = 30 uS");
                sb.AppendLine();
                // calu_ilrc is also the target of the goto below, which repeats the measurement
                // from here.
                sb.AppendLine("calu_ilrc:\t\tT16_Cnt\t\t=\t0;");
                sb.AppendLine("\t\t\t\tstt16\t\tT16_Cnt;");
                sb.AppendLine("\t\t\t`if\t");
                sb.AppendLine("\t\t\t\t.delay\tSystem_Clock / 50;\t//\t20 mS = 1 / 50 S");
                sb.AppendLine();
                sb.AppendLine("\t\t\t\tldt16\t\tAdd_Key;");
                // Add_Base becomes five times Add_Key, since (x << 1) << 1 plus x is 4x + x. For
                // example, 600 ticks per 20 ms gives T16_Key 1200 and Add_Base 3000, one 100 ms
                // period.
                sb.AppendLine("\t\t\t\tT16_Key\t\t=\tAdd_Key << 1;");
                sb.AppendLine("\t\t\t\tAdd_Base\t=\t(T16_Key << 1) + Add_Key;");
                sb.AppendLine("\t\t\t\tT16_Base\t=\tAdd_Base;");
                sb.AppendLine();
                sb.AppendLine("\t\t\t\tclkmd\t\t=\t0xF4;\t\t\t\t\t//\tInto ILRC");
                sb.AppendLine("\t\t\t\tclkmd.4\t\t=\t0;");
                sb.AppendLine("\t\t\t}");
                sb.AppendLine("\t\t}");
                sb.AppendLine();
                sb.AppendLine("\t\tBYTE\tT_100mS;");
                sb.AppendLine("\t\t//\tif (100 ms) then T_100mS ++;");
                sb.AppendLine("\t\tf_0S1_Trig\t=\t0;");
                sb.AppendLine("\t\tldt16\tT16_Cnt;");
                // Deadline test that survives wraparound: the high byte of the 16-bit difference
                // is below 0x80 once T16_Cnt has reached T16_Base. Cnt 0x0010 with Base 0xFFF0
                // gives 0x0020, A = 0, so it is due; Cnt 0xFFE0 with Base 0xFFF0 gives 0xFFF0, A =
                // 0xFF, so it is not yet due.
                sb.AppendLine("\t\tA\t=\t(T16_Cnt - T16_Base) >> 8;");
                sb.AppendLine("\t\tif (A < 0x80)");
                sb.AppendLine("\t\t{");
                // The deadline advances by one period instead of from the current count, so 100 ms
                // ticks do not drift when the check runs late.
                sb.AppendLine("\t\t\tT16_Base\t+=\tAdd_Base;");
                sb.AppendLine("\t\t\tT_100mS++;\t\t\t\t\t//\t100 mS, than ++");
                sb.AppendLine("\t\t\tf_0S1_Trig\t=\t1;");
                sb.AppendLine();
                // Outside IHRC, the byte ILRC_Calu wraps from 255 to 0 on every 256th tick. Only
                // then is clkmd rewritten and the measurement jumped back into.
                sb.AppendLine("\t\t\tif (! clkmd.4 && !++ILRC_Calu)");
                sb.AppendLine("\t\t\t{");
                sb.AppendLine("\t\t\t\tclkmd\t=\t0x14;");
                sb.AppendLine("\t\t\t\tgoto calu_ilrc;");
                sb.AppendLine("\t\t\t}");
                sb.AppendLine("\t\t}");
                sb.AppendLine();
                sb.AppendLine("\t\t//\tif Key Press / Release over 20 mS, then Trig");
                // The while(1) serves only as a block that break can leave. A key level that
                // differs from Pin_flag is accepted only once it has held until T16_Key. Before
                // that, the break leaves T16_Key unchanged so the wait continues. Whenever the
                // level matches, or a change is accepted, T16_Key restarts 20 ms ahead.
                sb.AppendLine("\t\twhile (1)");
                sb.AppendLine("\t\t{");
                sb.AppendLine("\t\t\tf_Key_Trig\t=\t0;");
                sb.AppendLine("\t\t\tA\t=\t(PA ^ Pin_flag) & _FIELD(p_Key_In);");
                sb.AppendLine("\t\t\tif (! ZF)");
                sb.AppendLine("\t\t\t{");
                sb.AppendLine("\t\t\t\tA\t=\t(T16_Cnt - T16_Key) >> 8;");
                sb.AppendLine("\t\t\t\tif (A >= 0x80)\tbreak;");
                sb.AppendLine();
                sb.AppendLine("\t\t\t\tPin_flag\t^=\t_FIELD(p_Key_In);");
                sb.AppendLine("\t\t\t\tf_Key_Trig\t=\t1;");
                sb.AppendLine("\t\t\t}");
                sb.AppendLine("\t\t\tT16_Key\t\t=\tT16_Cnt + Add_Key;");
                sb.AppendLine("\t\t\tbreak;");
                sb.AppendLine("\t\t}");
                sb.AppendLine();
                // At ILRC, an iteration with neither a key change nor a 100 ms tick skips the
                // handlers below; at IHRC they always run. NULL is a no-op statement.
                sb.AppendLine("\t\tif (clkmd.4 || f_Key_Trig || f_0S1_Trig)\tNULL;");
                sb.AppendLine("\t\telse\t\t\t\t\t\t\t\t\t\tcontinue;");
                sb.AppendLine();
                sb.AppendLine("//\t\t....");
                sb.AppendLine();
                // Numbered cases for a key change. New level 0 with the LED on turns it off (3);
                // with the LED off it turns it on (1). New level 1 with the LED on starts the LED
                // timer by setting f_LED_On and clearing T_100mS (2); otherwise nothing happens
                // (4).
                sb.AppendLine("\t\tif (f_Key_Trig)");
                sb.AppendLine("\t\t{");
                sb.AppendLine("\t\t\tif (! f_Key_In)");
                sb.AppendLine("\t\t\t{");
                sb.AppendLine("\t\t\t\tif (p_LED_Out)");
                sb.AppendLine("\t\t\t\t{\t//\t3");
                sb.AppendLine("\t\t\t\t\tf_LED_On\t=\t0;");
                sb.AppendLine("\t\t\t\t\tp_LED_Out\t=\t0;");
                sb.AppendLine("\t\t\t\t}");
                sb.AppendLine("\t\t\t\telse");
                sb.AppendLine("\t\t\t\t{\t//\t1");
                sb.AppendLine("\t\t\t\t\tp_LED_Out\t=\t1;");
                sb.AppendLine("\t\t\t\t}");
                sb.AppendLine("\t\t\t}");
                sb.AppendLine("\t\t\telse");
                sb.AppendLine("\t\t\t{");
                sb.AppendLine("\t\t\t\tif (p_LED_Out)");
                sb.AppendLine("\t\t\t\t{\t//\t2");
                sb.AppendLine("\t\t\t\t\tf_LED_On\t=\t1;");
                sb.AppendLine("\t\t\t\t\tT_100mS\t\t=\t0;");
                sb.AppendLine("\t\t\t\t}");
                sb.AppendLine("\t\t\t\telse");
                sb.AppendLine("\t\t\t\t{\t//\t4");
                sb.AppendLine("\t\t\t\t}");
                sb.AppendLine("\t\t\t}");
                sb.AppendLine("\t\t}");
                sb.AppendLine();
                sb.AppendLine("\t\tif (f_LED_On)");
                sb.AppendLine("\t\t{");
                // 100 ticks of 100 ms make the 10 s limit after which the LED goes off.
                sb.AppendLine("\t\t\tif (T_100mS >= 100)");
                sb.AppendLine("\t\t\t{\t//\tOver 10 S, then close");
                sb.AppendLine("\t\t\t\tf_LED_On\t=\t0;");
                sb.AppendLine("\t\t\t\tp_LED_Out\t=\t0;");
                sb.AppendLine("\t\t\t}");
                sb.AppendLine("\t\t}");
                sb.AppendLine();
                sb.AppendLine("\t\t//\t\t....");
                sb.AppendLine();
                sb.AppendLine("\t\tif (! p_LED_Out)");
                sb.AppendLine("\t\t{");
                // With the LED off, 51 ticks (just over 5 s) trigger a clock change: an ILRC
                // request when at IHRC, or else a direct clkmd write.
                sb.AppendLine("\t\t\tif (T_100mS > 50)");
                sb.AppendLine("\t\t\t{");
                sb.AppendLine("\t\t\t\tT_100mS\t=\t0;");
                sb.AppendLine("\t\t\t\tif (clkmd.4)\tf_Req_ILRC\t=\t1;\t\t//\tRequest into ILRC");
                sb.AppendLine("\t\t\t\telse\t\t\tclkmd\t\t=\t0x14;\t//\tDirect into IHRC/4");
                sb.AppendLine("\t\t\t}");
                sb.AppendLine("\t\t}");
                sb.AppendLine();
                sb.AppendLine("//\t\twdreset;");
                sb.AppendLine();
                sb.AppendLine("\t}");
                sb.AppendLine("}");
                sb.AppendLine();
                sb.AppendLine();
                // The interrupt handler brackets its body with pushaf and popaf and clears
                // Intrq.T16, leaving room for user code.
                sb.AppendLine("void\tInterrupt (void)");
                sb.AppendLine("{");
                sb.AppendLine("\tpushaf;");
                sb.AppendLine();
                sb.AppendLine("\tif (Intrq.T16)");
                sb.AppendLine("\t{\t//\tT16 Trig");
                sb.AppendLine("\t\t//\tUser can add code");
                sb.AppendLine("\t\tIntrq.T16\t=\t0;");
                sb.AppendLine("\t\t//...");
                sb.AppendLine("\t}");
                sb.AppendLine();
                sb.AppendLine("\tpopaf;");
                sb.AppendLine("}");
                sb.AppendLine();
                sb.AppendLine();
                // Every writer here uses Encoding.Default, and the using block closes the stream
                // after this single write.
                byte[] data = System.Text.Encoding.Default.GetBytes(sb.ToString());
                fsw.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// generate file
        /// </summary>
        /// <param name="file">file name</param>
        private void minic_extern_file(string file)
        {
            StringBuilder sb = new StringBuilder();

            using (FileStream fsw = new FileStream(file, FileMode.Create))
            {
                sb.AppendLine();
                // SysClock is copied verbatim, so whatever was typed becomes the System_Clock
                // value that the main file's .delay System_Clock / 50 uses. An empty field leaves
                // EQU with no value.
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
                byte[] data = System.Text.Encoding.Default.GetBytes(sb.ToString());
                fsw.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// generate file
        /// </summary>
        /// <param name="file">file name</param>
        private void minic_pre_file(string file)
        {
            StringBuilder sb = new StringBuilder();

            using (FileStream fsw = new FileStream(file, FileMode.Create))
            {
                sb.AppendLine();
                // Only the chip name varies in this file; the directives below are fixed text.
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
                byte[] data = System.Text.Encoding.Default.GetBytes(sb.ToString());
                fsw.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// generate file
        /// </summary>
        /// <param name="file">file name</param>
        private void minic_prj_file(string file)
        {
            StringBuilder sb = new StringBuilder();

            using (FileStream fsw = new FileStream(file, FileMode.Create))
            {
                // Each section names one file with a ~ prefix, and these names must match the
                // files GeneratorCode writes. [PRE] lists this .PRJ file itself as well as the
                // .PRE file.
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
                byte[] data = System.Text.Encoding.Default.GetBytes(sb.ToString());
                fsw.Write(data, 0, data.Length);
            }
        }
    }
}
