/*
 * Tests that press Form1's buttons and check the files it writes. Each test gets a new form and
 * its own temp folder from the constructor, and Dispose removes both. A test writes an input file
 * into that folder and calls Answer before each Open or Convert click, so a timer is already
 * running to fill in the dialog the click opens. It then reads back the written file and checks
 * the form's status label.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace HEX2MIF_Converter.Tests
{
    // Drives the real Form1 as a user does: its buttons are pressed and Mono's own open and save
    // dialogs are answered by typing a path. The tests stay in one class so they never run at once.
    public class FormTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID gives every test instance its own folder, so output files from one test are
        /// never seen by another; Dispose deletes it with all contents.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "hex2mif-" + Guid.NewGuid().ToString("N"));
        readonly Form1 form = new Form1();

        public FormTests()
        {
            Directory.CreateDirectory(dir);
            form.Show();
        }

        public void Dispose()
        {
            form.Close();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The search goes into nested containers; a missing name makes the [0] index throw, which
        /// fails the test.
        /// </summary>
        T Find<T>(string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        string Status => Find<Label>("InfoLb").Text;

        // Answers the next file dialog with the path typed in, or with Cancel when path is null.
        void Answer(string path)
        {
            // The timer checks every 100 ms until a second form is open, and only then stops and
            // acts.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Any open form other than the main one is taken to be the file dialog.
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                if (dialog == null) return;
                timer.Stop();
                // Leaving out Help keeps the accept button (Open or Save) and Cancel, so the next
                // Single finds exactly one match.
                var buttons = dialog.Controls.OfType<Button>().Where(b => b.Text != "Help");
                // The file name box is the one editable combo box; other combo boxes in the dialog
                // use other drop-down styles.
                var fileName = dialog.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                // A null path picks Cancel; any other path picks the button that is not Cancel.
                var button = buttons.Single(b => (b.Text == "Cancel") == (path == null));
                // Mono's dialog refuses every file while it shows a folder that is gone (such as the one a
                // former run deleted), so the open dialog is first taken to the file's folder.
                if (button.Text == "Open")
                {
                    fileName.Text = Path.GetDirectoryName(path);
                    button.PerformClick();
                }
                // On Cancel the box is left alone. Otherwise the full path is typed and the button
                // is pressed to accept the file.
                if (path != null)
                    fileName.Text = path;
                button.PerformClick();
            };
            timer.Start();
        }

        void Open(string name, byte[] content)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, content);
            Answer(path);
            Find<Button>("OpenBtn").PerformClick();
        }

        /// <summary>
        /// Lines are joined with CRLF, a CRLF is added after the last one, and the text is written
        /// as ASCII.
        /// </summary>
        void OpenHex(string name, params string[] lines) => Open(name, Encoding.ASCII.GetBytes(string.Join("\r\n", lines) + "\r\n"));

        string ConvertTo(string target, string width, string romSize, string outName)
        {
            Find<RadioButton>(target).Checked = true;
            Find<ComboBox>("DataWidthCb").Text = width;
            Find<TextBox>("GW_RSize").Text = romSize;
            string path = Path.Combine(dir, outName);
            Answer(path);
            Find<Button>("ConvertBtn").PerformClick();
            // CRLF is turned into LF so the expected text built by Lines can use plain newlines.
            return File.ReadAllText(path).Replace("\r\n", "\n");
        }

        static string Lines(params string[] lines) => string.Join("\n", lines) + "\n";

        [Fact]
        public void HexToAlteraMifAt16FillsGapAndPadsToRomSize()
        {
            // The second record's address 4 is a byte address, which is word 2 at 16 bits. Word 1
            // is an unfilled gap and shows FFFF, and words 3 and 4 pad the output up to the ROM
            // Size of 5.
            OpenHex("prog.hex", ":020000001234B8", ":02000400abcd82", ":00000001FF");
            Assert.Equal("Файл прочитан", Status);

            string mif = ConvertTo("AlteraRB", "16", "5", "out.mif");

            Assert.Equal(Lines("DEPTH = 5;", "WIDTH = 16;", "ADDRESS_RADIX = HEX;", "DATA_RADIX = HEX;", "CONTENT", "BEGIN",
                "00000000 : 1234;", "00000001 : FFFF;", "00000002 : ABCD;", "00000003 : FFFF;", "00000004 : FFFF;", "END;"), mif);
            Assert.Equal("Готово :)", Status);
        }

        [Fact]
        public void UpperCaseHexExtensionIsReadAsIntelHex()
        {
            OpenHex("PROG.HEX", ":0400000011223344EA", ":00000001FF");

            Assert.Equal(Lines("DEPTH = 4;", "WIDTH = 8;", "ADDRESS_RADIX = HEX;", "DATA_RADIX = HEX;", "CONTENT", "BEGIN",
                "00000000 : 11;", "00000001 : 22;", "00000002 : 33;", "00000003 : 44;", "END;"),
                ConvertTo("AlteraRB", "8", "4", "out.mif"));
        }

        [Fact]
        public void BinToGowinMiAt8PadsToRomSize()
        {
            Open("prog.bin", new byte[] { 0x01, 0x02, 0x0A });

            Assert.Equal(Lines("#File_format=AddrHex", "#Address_depth=5", "#Data_width=8",
                "00000000 : 01", "00000001 : 02", "00000002 : 0A", "00000003 : FF", "00000004 : FF"),
                ConvertTo("GowinRB", "8", "5", "out.mi"));
        }

        [Fact]
        public void BinToAlteraMifAt64PacksEightBytesAWord()
        {
            // Sixteen bytes at eight bytes per word fill words 0 and 1; the ROM Size of 3 adds one
            // all-FF word.
            Open("prog.bin", Enumerable.Range(0, 16).Select(i => (byte)i).ToArray());

            Assert.Equal(Lines("DEPTH = 3;", "WIDTH = 64;", "ADDRESS_RADIX = HEX;", "DATA_RADIX = HEX;", "CONTENT", "BEGIN",
                "00000000 : 0001020304050607;", "00000001 : 08090A0B0C0D0E0F;", "00000002 : FFFFFFFFFFFFFFFF;", "END;"),
                ConvertTo("AlteraRB", "64", "3", "out.mif"));
        }

        [Fact]
        public void HexToXilinxCoeAt32HasNoAddressesNorPadding()
        {
            OpenHex("prog.hex", ":08000000112233445566778894", ":00000001FF");

            // The ROM Size of 4096 has no effect here: the COE output lists only the two words
            // read, without addresses.
            Assert.Equal(Lines("memory_initialization_radix = 16;", "memory_initialization_vector =", "11223344,", "55667788;"),
                ConvertTo("XilinxRB", "32", "4096", "out.coe"));
        }

        [Fact]
        public void LastWordFilledInPartIsCompletedWithFF()
        {
            // Five bytes at 16 bits give words 0102 and 0304, plus a third word holding 05 that is
            // completed with FF.
            Open("prog.bin", new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05 });

            Assert.Equal(Lines("memory_initialization_radix = 16;", "memory_initialization_vector =", "0102,", "0304,", "05FF;"),
                ConvertTo("XilinxRB", "16", "4096", "out16.coe"));
            // The completed word is one of the ROM Size words, so padding still stops there.
            Assert.Equal(Lines("#File_format=AddrHex", "#Address_depth=4", "#Data_width=16",
                "00000000 : 0102", "00000001 : 0304", "00000002 : 05FF", "00000003 : FFFF"),
                ConvertTo("GowinRB", "16", "4", "out16.mi"));
            // A later Convert at another width starts again from the five bytes read.
            Assert.Equal(Lines("memory_initialization_radix = 16;", "memory_initialization_vector =", "01,", "02,", "03,", "04,", "05;"),
                ConvertTo("XilinxRB", "8", "4096", "out8.coe"));
        }

        [Fact]
        public void CancellingTheSaveDialogWritesNothing()
        {
            Open("prog.bin", new byte[] { 0x01 });
            Find<RadioButton>("XilinxRB").Checked = true;
            Answer(null);
            Find<Button>("ConvertBtn").PerformClick();

            // After Cancel the status shows the error text, and the folder still holds only the
            // input file.
            Assert.Equal("Ошибка :(", Status);
            Assert.Equal(new[] { "prog.bin" }, Directory.GetFiles(dir).Select(Path.GetFileName));
        }
    }
}
