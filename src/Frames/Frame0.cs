/*
 * Generates a starter firmware project for a multi-FPPA chip from one Argument. GeneratorCode
 * builds each target path and calls one writer per file, and each writer assembles the whole text
 * in a StringBuilder before encoding and writing it in a single call. The writers only read the
 * shared Argument, so their order does not change any content. The outputs do refer to each other
 * by name: the .PRJ lists the source, header and .PRE names that GeneratorCode creates, and
 * FppaCount drives matching loops across files. A writer that throws stops the rest and leaves the
 * earlier files in place.
 */
using System;
using System.Text;
using Wizard.Models;
using System.IO;

namespace Wizard.Frames
{
    /// <summary>
    /// Writes the starter project files into Location\Project. MiniC produces the Mini-C set; any
    /// other CodeType produces the assembly set. The Location\Project folder must already exist,
    /// because FileStream does not create directories.
    /// </summary>
    public class Frame0
    {
        /// <summary>
        /// Read by every writer. Because Argument is a class, this is a reference, so changes made
        /// to that object before GeneratorCode runs show up in the output.
        /// </summary>
        private Argument args;
        public Frame0(Argument args)
        {
            this.args = args;
        }

        /// <summary>
        /// Paths are joined with backslashes: Location C:\Work and Project Demo give
        /// C:\Work\Demo\Demo.C, C:\Work\Demo\extern.h, C:\Work\Demo\Demo.PRJ and
        /// C:\Work\Demo\Demo.PRE. Both branches use the fixed name extern.h, which the .PRJ files
        /// list as ~extern.h.
        /// </summary>
        public void GeneratorCode()
        {
            // Only MiniC takes this branch. Every other CodeType value falls to the assembly set,
            // which writes no .PRE file.
            if (args.CodeType == Common.CodeType.MiniC)
            {
                minic_main_file(args.Location + "\\" + args.Project + "\\" + args.Project + ".C");
                minic_extern_file(args.Location + "\\" + args.Project + "\\extern.h");
                minic_prj_file(args.Location + "\\" + args.Project + "\\" + args.Project + ".PRJ");
                minic_pre_file(args.Location + "\\" + args.Project + "\\" + args.Project + ".PRE");
            }
            else
            {
                asm_main_file(args.Location + "\\" + args.Project + "\\" + args.Project + ".ASM");
                asm_extern_file(args.Location + "\\" + args.Project + "\\extern.h");
                asm_prj_file(args.Location + "\\" + args.Project + "\\" + args.Project + ".PRJ");
            }
        }

        #region C code
        /// <summary>
        /// Writes the Mini-C main source: FPPA0 with its init lines and endless loop, one idle stub
        /// per extra FPPA, and a shared Interrupt routine that clears the T16 request.
        /// </summary>
        private void minic_main_file(String file)
        {
            StringBuilder sb = new StringBuilder();
            // FileMode.Create truncates an existing file, so running the wizard again overwrites
            // any edits to it. The stream is opened before the text is built, so a bad path throws
            // before any text is built.
            using (FileStream fs = new FileStream(file, FileMode.Create))
            {
                sb.AppendLine();
                sb.AppendLine("#include\t\"extern.h\"");
                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine();

                sb.AppendLine("void\tFPPA0 (void)");
                sb.AppendLine("{");

                sb.AppendLine("\t.ADJUST_IC\tSYSCLK=IHRC/4\t\t//\tSYSCLK=IHRC/4");
                // WatchDog and Pa5Reset are independent flags, so either block, both or neither
                // can appear.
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
                sb.AppendLine("\t//\tInsert Initial Code");
                sb.AppendLine();

                // Uses the same FppaCount > 2 test as the Program_Mode EQU in minic_extern_file.
                // With FppaCount 3 both lines appear and with 2 neither does, so pmode never names
                // a symbol the header lacks.
                if (args.FppaCount > 2)
                {
                    sb.AppendLine("\tpmode\tProgram_Mode;\t\t\t//\tif has more FPPAs than 2");
                    sb.AppendLine("\tfppen\t=\t0xFF;");
                }
                sb.AppendLine();
                sb.AppendLine("\twhile (1)");
                sb.AppendLine("\t{");
                sb.AppendLine("//\t\t...");
                sb.AppendLine("//\t\twdreset;");
                sb.AppendLine();
                sb.AppendLine("\t}");
                sb.AppendLine("}");
                sb.AppendLine();

                // Emits FPPA1 through FPPA(FppaCount-1), each spinning on goto $. For FppaCount 3
                // that gives FPPA1 and FPPA2. The bounds match the .JMP loop in minic_pre_file,
                // which needs one function for each jump entry.
                if (args.FppaCount > 1)
                {
                    for (int i = 1; i < args.FppaCount; i++)
                    {
                        sb.AppendLine("void\tFPPA" + i + " (void)");
                        sb.AppendLine("{");
                        sb.AppendLine("\tgoto\t$;");
                        sb.AppendLine("}");
                        sb.AppendLine();
                    }
                }

                sb.AppendLine();
                // The .PUT Interrupt line in minic_pre_file refers to this function by name, so a
                // rename must be made in both writers.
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
                // Encoding.Default decides the file's byte encoding, and GetBytes adds no
                // byte-order mark. AppendLine uses Environment.NewLine, so line endings follow the
                // host platform.
                byte[] buf = Encoding.Default.GetBytes(sb.ToString());
                fs.Write(buf, 0, buf.Length);
            }
        }

        private void minic_fppa_file(int index, String file)
        {
            StringBuilder sb = new StringBuilder();
            using (FileStream fs = new FileStream(file, FileMode.Create))
            {
                sb.AppendLine();
                sb.AppendLine("#include\t\"extern.h\"");

                sb.AppendLine();
                sb.AppendLine();
                sb.AppendLine("void\tFPPA" + index + "(void)");
                sb.AppendLine("{");
                sb.AppendLine();
                sb.AppendLine("}");

                byte[] buf = Encoding.Default.GetBytes(sb.ToString());
                fs.Write(buf, 0, buf.Length);
            }
        }

        /// <summary>
        /// Writes extern.h for the Mini-C set: a System_Clock constant, an optional Program_Mode
        /// and a commented-out ADC example. SysClock is concatenated as text without checks, so it
        /// appears verbatim, and a null value gives an empty field.
        /// </summary>
        private void minic_extern_file(String file)
        {
            StringBuilder sb = new StringBuilder();
            using (FileStream fs = new FileStream(file, FileMode.Create))
            {
                sb.AppendLine();
                sb.AppendLine("System_Clock\tEQU\t" + args.SysClock + "\t//\tUsed at UART, PS2, ...");

                // Same condition as the pmode line in the main source. FppaIndex is written
                // exactly as given.
                if (args.FppaCount > 2)
                {
                    sb.AppendLine("Program_Mode\tEQU\t" + args.FppaIndex + "\t\t\t//");
                }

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
        /// Writes the .PRE entry map: .JMP FPPAi &lt;?&gt;, i for i from 0 to FppaCount-1, then the
        /// interrupt vector at .ROMADR 0x10. For FppaCount 2 this gives FPPA0 with 0 and FPPA1 with
        /// 1. The FPPA0 entry is emitted even when FppaCount is 0 or 1.
        /// </summary>
        private void minic_pre_file(String file)
        {
            StringBuilder sb = new StringBuilder();
            using (FileStream fs = new FileStream(file, FileMode.Create))
            {
                sb.AppendLine();
                // In the Mini-C set the chip is named only in this file. The assembly set writes
                // .CHIP into its main source instead.
                sb.AppendLine(".CHIP\t" + args.Chip);
                sb.AppendLine();

                sb.AppendLine("//\t----------- IMPORTANT -------------");
                sb.AppendLine("//\tPlease don't change the follow code");
                sb.AppendLine("//\tIt only be used for internal Mini-C");
                sb.AppendLine("//\t-----------------------------------");
                sb.AppendLine();

                sb.AppendLine("\t.JMP\tFPPA0\t<?>, 0");
                if (args.FppaCount > 1)
                {
                    for (int i = 1; i < args.FppaCount; i++)
                    {
                        sb.AppendLine("\t.JMP\tFPPA" + i + "\t<?>, " + i);
                    }
                }

                sb.AppendLine(".ROMADR\t0x10");
                sb.AppendLine("\t.PUT\tInterrupt <reti>, 8");
                sb.AppendLine();
                sb.AppendLine();
                byte[] buf = Encoding.Default.GetBytes(sb.ToString());
                fs.Write(buf, 0, buf.Length);
            }
        }

        /// <summary>
        /// Writes the project manifest. Each ~ entry must match a file name produced by
        /// GeneratorCode, so renaming an output means changing its entry here too. The [PRE]
        /// section lists the manifest itself and the .PRE file.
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

        #endregion C code

        #region ASM code
        /// <summary>
        /// Writes the whole assembly program in one file: the chip line, a goto table with one
        /// entry per FPPA, the interrupt stub at .romadr 0x10, a two-word stack per FPPA, the FPPA0
        /// body, and one spinning body per extra FPPA.
        /// </summary>
        private void asm_main_file(String file)
        {
            StringBuilder sb = new StringBuilder();
            using (FileStream fs = new FileStream(file, FileMode.Create))
            {
                sb.AppendLine();
                sb.AppendLine("#include\t\"extern.h\"");
                sb.AppendLine();
                sb.AppendLine(".CHIP\t" + args.Chip);
                sb.AppendLine();
                sb.AppendLine();

                // The goto table, stack words, stack aliases and FPPA bodies all use the bound
                // 0..FppaCount-1, and each body loads SP from its own adr_Stack alias, so these
                // loops must change together. FppaCount 2 yields FPPA0/FPPA1, Stack_FPPA0/1 and
                // adr_Stack0/1.
                for (int i = 0; i < args.FppaCount; i++)
                {
                    sb.AppendLine("\tgoto\tFPPA" + i);
                }

                sb.AppendLine();
                sb.AppendLine("\t.romadr\t0x10");
                sb.AppendLine();

                sb.AppendLine("interrupt:");
                sb.AppendLine("\tpushaf");
                sb.AppendLine("//\tUser can add code");
                sb.AppendLine("\tpopaf");
                sb.AppendLine("\treti");

                sb.AppendLine();
                
                for (int i = 0; i < args.FppaCount; i++)
                {
                    sb.AppendLine("\tWORD\tStack_FPPA" + i + " [2]");
                }

                for (int i = 0; i < args.FppaCount; i++)
                {
                    sb.AppendLine("\tadr_Stack" + i + " EQU Stack_FPPA" + i);
                }
                sb.AppendLine();

                sb.AppendLine("FPPA0:");
                sb.AppendLine("\t.ADJUST_IC\tSYSCLK=IHRC/4");
                sb.AppendLine();

                // FPPA0 always sets its stack pointer from adr_Stack0 before any of the optional
                // setup lines.
                sb.AppendLine("\tmov A,adr_Stack0");
                sb.AppendLine("\tmov SP,A");

                // Same FppaCount > 2 rule as the Program_Mode EQU in asm_extern_file, so the
                // symbol is defined whenever it is used.
                if (args.FppaCount > 2)
                {
                    sb.AppendLine("\tpmode\tProgram_Mode\t\t\t//\tif has more FPPAs than 2");
                    sb.AppendLine("\tfppen\t=\t0xFF");
                }
                if (args.WatchDog)
                {
                    sb.AppendLine("\tSet1\tclkmd.En_WatchDog");
                }
                // Only sets the reset enable bit. Unlike the Mini-C source, no PA.5 pin setup or
                // wait lines are emitted.
                if (args.Pa5Reset)
                {
                    sb.AppendLine("\tSet1\tclkmd.En_Reset");
                }

                sb.AppendLine();
                sb.AppendLine("//\tInsert Initial Code");
                sb.AppendLine("//\tengint;");

                sb.AppendLine();
                sb.AppendLine("Loop0:");
                sb.AppendLine("//\t\t...");
                sb.AppendLine("//\t\twdreset;");
                sb.AppendLine("\tgoto Loop0;");

                sb.AppendLine();

                // Each extra FPPA gets a label, its own stack setup and a loop that keeps adding 1
                // to A. Labels such as Loop1 and Loop2 stay unique because they carry the FPPA
                // number.
                if (args.FppaCount > 1)
                {
                    for (int i = 1; i < args.FppaCount; i++)
                    {
                        sb.AppendLine("FPPA" + i + ":");
                        sb.AppendLine("\tmov A,adr_Stack" + i);
                        sb.AppendLine("\tmov SP,A");
                        sb.AppendLine("Loop" + i + ":");
                        sb.AppendLine("\tADD A,1");
                        sb.AppendLine("\tgoto Loop" + i);
                        sb.AppendLine();
                        sb.AppendLine("");
                    }
                }

                sb.AppendLine("");
                
                byte[] buf = Encoding.Default.GetBytes(sb.ToString());
                fs.Write(buf, 0, buf.Length);
            }
        }

        /// <summary>
        /// Produces the same text as minic_extern_file, so an edit to one must be repeated in the
        /// other for the two sets to stay alike.
        /// </summary>
        private void asm_extern_file(String file)
        {
            StringBuilder sb = new StringBuilder();
            using (FileStream fs = new FileStream(file, FileMode.Create))
            {
                sb.AppendLine();
                sb.AppendLine("System_Clock\tEQU\t" + args.SysClock + "\t//\tUsed at UART, PS2, ...");

                if (args.FppaCount > 2)
                {
                    sb.AppendLine("Program_Mode\tEQU\t" + args.FppaIndex + "\t\t\t//");
                }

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
        /// The assembly manifest uses PROJECT=SINGLE and lists only the .ASM file and extern.h,
        /// because this set has no .PRE file.
        /// </summary>
        private void asm_prj_file(String file)
        {
            StringBuilder sb = new StringBuilder();
            using (FileStream fs = new FileStream(file, FileMode.Create))
            {
                sb.AppendLine("[INI]");
                sb.AppendLine("PROJECT=SINGLE");
                sb.AppendLine("[LINKS]");
                sb.AppendLine("~" + args.Project + ".ASM");
                sb.AppendLine("[HEAD]");
                sb.AppendLine("~extern.h");
                byte[] buf = Encoding.Default.GetBytes(sb.ToString());
                fs.Write(buf, 0, buf.Length);
            }
        }
        #endregion ASM code
    }
}
