/*
 * Turns a memory image read from an Intel HEX or raw binary file into a ROM initialization text
 * file, in one of three layouts picked by radio buttons. Opening a file fills DataBuf with the
 * image, with 0xFF in every byte no data covers, and stores its length in SizeInBytes and
 * ImageSizeInBytes. Convert reads those fields, so data reaches the output only after a file was
 * opened. Convert first pads the image to whole words of the chosen width, then writes each word
 * as hex text: with an address column and 0xFF fill up to ROM Size in two layouts, and as a
 * comma-separated list in the third. strToByte and hbyteToString convert between two hex
 * characters and a byte, one in each direction.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace HEX2MIF_Converter
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Holds the path of the file last opened, then is overwritten with the path chosen in the
        /// save dialog during Convert.
        /// </summary>
        private string filePath;
        /// <summary>
        /// Number of bytes Convert writes. Opening a file sets it, and Convert raises it to a whole
        /// number of words, so it can exceed the length that was read.
        /// </summary>
        private int SizeInBytes = 0;
        /// <summary>
        /// Depth in words: the ROM Size value for the Altera and Gowin layouts, and the data word
        /// count for the Xilinx layout. Only the Altera header prints it.
        /// </summary>
        private int SizeInWords = 0;
        /// <summary>
        /// Word width in bits, parsed from the Data width box on each Convert; the switch
        /// statements act only on 8, 16, 32 and 64.
        /// </summary>
        private int DataWidth = 0;
        /// <summary>
        /// Image bytes indexed by memory address from zero; null until a file is opened. Convert
        /// may grow it by a few bytes to complete the last word.
        /// </summary>
        private byte[] DataBuf = null;
        /// <summary>
        /// Length of the image as read from the file; ConvertBtn_Click copies it back into
        /// SizeInBytes before padding.
        /// </summary>
        private int ImageSizeInBytes = 0;

        /// <summary>
        /// Both dialogs are created once and reused on every click. The output layout comes from
        /// the radio buttons, not from the filter picked in the save dialog.
        /// </summary>
        OpenFileDialog openFile = new OpenFileDialog();
        SaveFileDialog saveFile = new SaveFileDialog();

        public Form1()
        {
            InitializeComponent();
            // The save filter only lists extensions; a file saved under any of them gets the
            // layout of whichever radio button is checked.
            saveFile.Filter = "MIF(*.mif)|*.mif|MI(*.mi)|*.mi|COE(*.coe)|*.coe";
            // The open filter only narrows the list of files shown; OpenBtn_Click chooses HEX or
            // binary parsing from the last four characters of the name, not from the filter index.
            openFile.Filter = "IntelHEX Files(*.hex)|*.hex|Binnary Files(*.bin)|*.bin";
        }

        /// <summary>
        /// Parses two hex characters into a byte: data[1] gives the low nibble and data[0] the high
        /// one, each in either case. Example "A5": '5' sets b = 0x05, then 'A' ORs in 0xA0, giving
        /// 0xA5. Any character that is not a hex digit counts as F, so "G0" gives 0xF0. data needs
        /// at least two characters, and only the first two are read.
        /// </summary>
        static byte strToByte(string data)
        {
            byte b = 0;
            // The low nibble comes first, so the high nibble can be ORed onto it below.
            switch (data[1])
            {
                case '0':
                    b = 0;
                    break;
                case '1':
                    b = 0x1;
                    break;
                case '2':
                    b = 0x2;
                    break;
                case '3':
                    b = 0x3;
                    break;
                case '4':
                    b = 0x4;
                    break;
                case '5':
                    b = 0x5;
                    break;
                case '6':
                    b = 0x6;
                    break;
                case '7':
                    b = 0x7;
                    break;
                case '8':
                    b = 0x8;
                    break;
                case '9':
                    b = 0x9;
                    break;
                case 'a':
                    b = 0xA;
                    break;
                case 'A':
                    b = 0xA;
                    break;
                case 'b':
                    b = 0xB;
                    break;
                case 'B':
                    b = 0xB;
                    break;
                case 'c':
                    b = 0xC;
                    break;
                case 'C':
                    b = 0xC;
                    break;
                case 'd':
                    b = 0xD;
                    break;
                case 'D':
                    b = 0xD;
                    break;
                case 'e':
                    b = 0xE;
                    break;
                case 'E':
                    b = 0xE;
                    break;
                case 'f':
                    b = 0xF;
                    break;
                case 'F':
                    b = 0xF;
                    break;
                // Characters outside 0-9, a-f and A-F fall through to F and raise no error.
                default:
                    b = 0xF;
                    break;
            }
            // b holds only the low nibble at this point, so ORing in the shifted high digit cannot
            // overlap it.
            switch (data[0])
            {
                case '0':
                    b |= 0x0;
                    break;
                case '1':
                    b |= 0x10;
                    break;
                case '2':
                    b |= 0x20;
                    break;
                case '3':
                    b |= 0x30;
                    break;
                case '4':
                    b |= 0x40;
                    break;
                case '5':
                    b |= 0x50;
                    break;
                case '6':
                    b |= 0x60;
                    break;
                case '7':
                    b |= 0x70;
                    break;
                case '8':
                    b |= 0x80;
                    break;
                case '9':
                    b |= 0x90;
                    break;
                case 'a':
                    b |= 0xA0;
                    break;
                case 'A':
                    b |= 0xA0;
                    break;
                case 'b':
                    b |= 0xB0;
                    break;
                case 'B':
                    b |= 0xB0;
                    break;
                case 'c':
                    b |= 0xC0;
                    break;
                case 'C':
                    b |= 0xC0;
                    break;
                case 'd':
                    b |= 0xD0;
                    break;
                case 'D':
                    b |= 0xD0;
                    break;
                case 'e':
                    b |= 0xE0;
                    break;
                case 'E':
                    b |= 0xE0;
                    break;
                case 'f':
                    b |= 0xF0;
                    break;
                case 'F':
                    b |= 0xF0;
                    break;
                default:
                    b |= 0xF0;
                    break;
            }
            return b;
        }

        /// <summary>
        /// Formats a byte as exactly two uppercase hex digits, high nibble first; for example 0x0C
        /// gives "0C" and 0xA5 gives "A5". Each switch covers all sixteen values its mask can
        /// produce, so both digits are always appended.
        /// </summary>
        static string hbyteToString(byte data)
        {
            // Starts as null; C# concatenation treats null as empty, so the first append yields a
            // one-character string.
            string tmp = null;
            // Masking with 0xF0 leaves the high nibble in place, so the cases compare against 0x00
            // through 0xF0 rather than 0 through 15.
            switch (data & 0xF0)
            {
                case 0x00:
                    tmp += '0';
                    break;
                case 0x10:
                    tmp += '1';
                    break;
                case 0x20:
                    tmp += '2';
                    break;
                case 0x30:
                    tmp += '3';
                    break;
                case 0x40:
                    tmp += '4';
                    break;
                case 0x50:
                    tmp += '5';
                    break;
                case 0x60:
                    tmp += '6';
                    break;
                case 0x70:
                    tmp += '7';
                    break;
                case 0x80:
                    tmp += '8';
                    break;
                case 0x90:
                    tmp += '9';
                    break;
                case 0xA0:
                    tmp += 'A';
                    break;
                case 0xB0:
                    tmp += 'B';
                    break;
                case 0xC0:
                    tmp += 'C';
                    break;
                case 0xD0:
                    tmp += 'D';
                    break;
                case 0xE0:
                    tmp += 'E';
                    break;
                case 0xF0:
                    tmp += 'F';
                    break;
            }
            switch (data & 0x0F)
            {
                case 0x0:
                    tmp += '0';
                    break;
                case 0x1:
                    tmp += '1';
                    break;
                case 0x2:
                    tmp += '2';
                    break;
                case 0x3:
                    tmp += '3';
                    break;
                case 0x4:
                    tmp += '4';
                    break;
                case 0x5:
                    tmp += '5';
                    break;
                case 0x6:
                    tmp += '6';
                    break;
                case 0x7:
                    tmp += '7';
                    break;
                case 0x8:
                    tmp += '8';
                    break;
                case 0x9:
                    tmp += '9';
                    break;
                case 0xA:
                    tmp += 'A';
                    break;
                case 0xB:
                    tmp += 'B';
                    break;
                case 0xC:
                    tmp += 'C';
                    break;
                case 0xD:
                    tmp += 'D';
                    break;
                case 0xE:
                    tmp += 'E';
                    break;
                case 0xF:
                    tmp += 'F';
                    break;
            }
            return tmp;
        }

        /// <summary>
        /// Loads the chosen file into DataBuf and records its length in SizeInBytes. The file is
        /// treated as Intel HEX when its name ends with ".hex" in any case, such as ".HEX". Anything
        /// else is read as raw binary.
        /// </summary>
        private void OpenBtn_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves DataBuf, SizeInBytes and ImageSizeInBytes from any
            // earlier file unchanged.
            if (openFile.ShowDialog() == DialogResult.OK)
            {
                filePath = openFile.FileName;
                string tmp;
                if (filePath.Substring(filePath.Length - 4).ToLowerInvariant() == ".hex")
                {
                    // The HEX file is read twice: the first pass finds the image size so DataBuf
                    // can be allocated once, and the second pass fills it.
                    StreamReader file_r = new StreamReader(filePath);

                    // Track the data record with the highest start address and that record's byte
                    // count.
                    Int32 max_addr = 0;
                    Int32 max_size = 0;

                    try
                    {
                        // Every line must hold at least nine characters (':', length, address,
                        // type), because Substring is called at fixed offsets; a shorter line,
                        // even a blank one, throws.
                        while ((tmp = file_r.ReadLine()) != null)
                        {
                            Int32 t_addr;
                            // Characters 3-6 are the 16-bit big-endian record address. For
                            // ":10012000...", "20" gives the low byte and "01" shifted left by 8
                            // gives the high byte, so t_addr = 0x0120. << binds tighter than |, so
                            // only the second byte is shifted.
                            t_addr = strToByte(tmp.Substring(5, 2)) | strToByte(tmp.Substring(3, 2)) << 8;
                            // Only records of type 00 count toward the size; every other record
                            // type is skipped here and in the second pass.
                            if (tmp.Substring(7, 2) == "00")
                            {
                                // Because the test is >=, a later record at the same address
                                // replaces the stored length. Example: records at 0x0000 with 16
                                // bytes and at 0x0010 with 8 bytes leave max_addr 0x10 and
                                // max_size 8, so SizeInBytes becomes 0x18 = 24.
                                if (t_addr >= max_addr)
                                {
                                    max_addr = t_addr;
                                    max_size = strToByte(tmp.Substring(1, 2));
                                }
                            }
                        }
                    }
                    finally
                    {
                        // The finally block closes the reader even when a malformed line throws,
                        // so the file is released before the second pass opens it.
                        file_r.Close();
                        file_r.Dispose();
                    }

                    // The size is the end of the highest-addressed record; addresses below it that
                    // no record covers become gap bytes.
                    SizeInBytes = max_addr + max_size;

                    // With no type 00 records, SizeInBytes is 0 and DataBuf is empty.
                    DataBuf = new byte[SizeInBytes];

                    // Pre-filling with 0xFF makes every byte that no record writes come out as
                    // 0xFF.
                    for (int i = 0; i < DataBuf.Length; i++)
                    {
                        DataBuf[i] = 0xFF;
                    }

                    file_r = new StreamReader(filePath);

                    try
                    {
                        while ((tmp = file_r.ReadLine()) != null)
                        {
                            if (tmp.Substring(7, 2) == "00")
                            {
                                // len is the record's data byte count from characters 1-2, and
                                // addr is computed as in the first pass.
                                byte len = strToByte(tmp.Substring(1, 2));
                                Int32 addr = (strToByte(tmp.Substring(5, 2)) | (strToByte(tmp.Substring(3, 2)) << 8));

                                // Keeps exactly len*2 characters after the nine-character header
                                // and drops the trailing checksum; a line shorter than 9 + len*2
                                // characters throws here.
                                tmp = tmp.Substring(9, len * 2);

                                for (int i = 0; i < len; i++)
                                {
                                    // Bytes are stored at their record address, so records may
                                    // come in any order, and a later record at the same address
                                    // overwrites an earlier one.
                                    DataBuf[addr + i] = strToByte(tmp.Substring(i * 2, 2));
                                }
                            }
                        }
                    }
                    finally
                    {
                        file_r.Close();
                    }

                }
                else
                {
                    // Raw binary: the whole file is the image, with byte 0 at address 0.
                    FileInfo fileInfo = new FileInfo(filePath);
                    // Convert.ToInt32 throws OverflowException for files longer than
                    // Int32.MaxValue bytes, before any buffer is allocated.
                    Int32 fileSize = Convert.ToInt32(fileInfo.Length);
                    SizeInBytes = fileSize;

                    DataBuf = new byte[SizeInBytes];

                    // The same 0xFF pre-fill as the HEX path, so any bytes Read does not deliver
                    // stay 0xFF.
                    for (int i = 0; i < DataBuf.Length; i++)
                    {
                        DataBuf[i] = 0xFF;
                    }

                    FileStream file = System.IO.File.OpenRead(filePath);
                    file.Read(DataBuf, 0, fileSize);
                    file.Close();
                }
                // ConvertBtn_Click restores SizeInBytes from this value before padding, so
                // repeated conversions never build on earlier padding.
                ImageSizeInBytes = SizeInBytes;
                InfoLb.Text = "Файл прочитан";
            }
        }

        private void ConvertBtn_Click(object sender, EventArgs e)
        {
            // A last word that the data fills only in part is completed with 0xFF bytes, as
            // erased memory like the gaps between HEX records, so every format writes whole
            // words. Each Convert starts again from the image as it was read.
            int word_bytes = Convert.ToInt32(DataWidthCb.Text) / 8;
            SizeInBytes = ImageSizeInBytes;
            // Example: a 5-byte image at width 32 gives word_bytes 4; the loop appends 0xFF at
            // indices 5, 6 and 7 and stops at 8. The word_bytes > 0 guard keeps a width under 8,
            // which gives 0, from a modulo by zero. Before any file is opened SizeInBytes is 0, so
            // the body never runs and the null DataBuf is not touched.
            while (word_bytes > 0 && SizeInBytes % word_bytes != 0)
            {
                // After a load DataBuf is exactly SizeInBytes long, so it grows by one byte per
                // step. After an earlier Convert it may already be long enough, and the old
                // padding bytes are simply rewritten as 0xFF.
                if (DataBuf.Length == SizeInBytes) Array.Resize(ref DataBuf, SizeInBytes + 1);
                DataBuf[SizeInBytes++] = 0xFF;
            }

            // The three branches are separate if statements, but the radio buttons share panel1,
            // so Windows Forms keeps only one of them checked and one layout is written per click.
            if (AlteraRB.Checked)
            {
                string tmp = "";
                int addr = 0;

                // DataWidthCb has the default editable style, so typed text reaches this line;
                // text that is not a number throws FormatException, as it already did when
                // word_bytes was computed.
                DataWidth = Convert.ToInt32(DataWidthCb.Text);

                // SizeInWords becomes the DEPTH header value; the fill code below parses the ROM
                // Size text again each time it needs the count.
                SizeInWords = Convert.ToInt32(GW_RSize.Text);

                // Cancelling the save dialog sets the error status and returns before any file is
                // created; the padding above has already changed DataBuf and SizeInBytes.
                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    filePath = saveFile.FileName;
                }
                else
                {
                    InfoLb.Text = "Ошибка :(";
                    return;
                }

                // StreamWriter creates the file, or overwrites it if it already exists.
                StreamWriter file_w = new StreamWriter(filePath);

                // Header lines: DEPTH words of WIDTH bits, addresses and data both in hex, then
                // the CONTENT BEGIN block that the END; line closes.
                tmp = "DEPTH = " + Convert.ToString(SizeInWords) + ";";
                file_w.WriteLine(tmp);
                tmp = "WIDTH = " + Convert.ToString(DataWidth) + ";";
                file_w.WriteLine(tmp);
                tmp = "ADDRESS_RADIX = HEX;";
                file_w.WriteLine(tmp);
                tmp = "DATA_RADIX = HEX;";
                file_w.WriteLine(tmp);
                tmp = "CONTENT";
                file_w.WriteLine(tmp);
                tmp = "BEGIN";
                file_w.WriteLine(tmp);

                // A width other than 8, 16, 32 or 64 matches no case, so the file holds only the
                // header and the END; line.
                switch (DataWidth)
                {
                    case 8:
                        // One line per byte: an eight-digit address, " : ", the byte in hex, then
                        // ";". Example: addr 300 and byte 0x5A give "0000012C : 5A;".
                        for (int i = 0; i < SizeInBytes; i++)
                        {
                            // Four hbyteToString calls give eight hex digits, most significant
                            // address byte first.
                            tmp = hbyteToString(Convert.ToByte(addr >> 24));
                            tmp += hbyteToString(Convert.ToByte((addr >> 16) & 0xFF));
                            tmp += hbyteToString(Convert.ToByte((addr >> 8) & 0xFF));
                            tmp += hbyteToString(Convert.ToByte(addr & 0xFF));
                            tmp += " : ";
                            tmp += hbyteToString(DataBuf[i]);
                            tmp += ";";
                            file_w.WriteLine(tmp);
                            addr++;
                        }

                        // When the data has fewer words than ROM Size, the rest of the depth is
                        // filled with FF lines that continue from the next address. When the data
                        // has as many words or more, no fill is written and every data word still
                        // appears.
                        if (SizeInBytes < Convert.ToInt32(GW_RSize.Text))
                        {
                            // The bound parses GW_RSize.Text again on every iteration. The count
                            // is ROM Size minus the data words, e.g. 4096 - 1000 = 3096 fill lines
                            // for a 1000-byte image at width 8.
                            for (int i = 0; i < Convert.ToInt32(GW_RSize.Text) - SizeInBytes; i++)
                            {
                                tmp = hbyteToString(Convert.ToByte(addr >> 24));
                                tmp += hbyteToString(Convert.ToByte((addr >> 16) & 0xFF));
                                tmp += hbyteToString(Convert.ToByte((addr >> 8) & 0xFF));
                                tmp += hbyteToString(Convert.ToByte(addr & 0xFF));
                                tmp += " : ";
                                tmp += "FF;";
                                file_w.WriteLine(tmp);
                                addr++;
                            }
                        }
                        break;
                    case 16:
                        // Steps by the word size in bytes. SizeInBytes is a whole number of words
                        // here, as the last word was completed above.
                        for (int i = 0; i < SizeInBytes; i += 2)
                        {
                            tmp = hbyteToString(Convert.ToByte(addr >> 24));
                            tmp += hbyteToString(Convert.ToByte((addr >> 16) & 0xFF));
                            tmp += hbyteToString(Convert.ToByte((addr >> 8) & 0xFF));
                            tmp += hbyteToString(Convert.ToByte(addr & 0xFF));
                            tmp += " : ";
                            // Word bytes are printed in address order, with the lowest address as
                            // the most significant digits: bytes 0x12 then 0x34 give "1234".
                            tmp += hbyteToString(DataBuf[i]);
                            tmp += hbyteToString(DataBuf[i + 1]);
                            tmp += ";";
                            file_w.WriteLine(tmp);
                            // addr counts words, not bytes, so word n starts at byte n*2.
                            addr++;
                        }

                        // SizeInBytes / 2 is the data word count, exact after padding. Example: 6
                        // bytes give 3 data lines at addresses 0-2, and a ROM Size of 8 adds 5
                        // FFFF lines at addresses 3-7.
                        if (SizeInBytes / 2 < Convert.ToInt32(GW_RSize.Text))
                        {
                            for (int i = 0; i < Convert.ToInt32(GW_RSize.Text) - SizeInBytes / 2; i++)
                            {
                                tmp = hbyteToString(Convert.ToByte(addr >> 24));
                                tmp += hbyteToString(Convert.ToByte((addr >> 16) & 0xFF));
                                tmp += hbyteToString(Convert.ToByte((addr >> 8) & 0xFF));
                                tmp += hbyteToString(Convert.ToByte(addr & 0xFF));
                                tmp += " : ";
                                tmp += "FFFF;";
                                file_w.WriteLine(tmp);
                                addr++;
                            }
                        }
                        break;
                    case 32:
                        // The same layout with four bytes per word; i steps by 4 while addr steps
                        // by 1.
                        for (int i = 0; i < SizeInBytes; i += 4)
                        {
                            tmp = hbyteToString(Convert.ToByte(addr >> 24));
                            tmp += hbyteToString(Convert.ToByte((addr >> 16) & 0xFF));
                            tmp += hbyteToString(Convert.ToByte((addr >> 8) & 0xFF));
                            tmp += hbyteToString(Convert.ToByte(addr & 0xFF));
                            tmp += " : ";
                            tmp += hbyteToString(DataBuf[i]);
                            tmp += hbyteToString(DataBuf[i + 1]);
                            tmp += hbyteToString(DataBuf[i + 2]);
                            tmp += hbyteToString(DataBuf[i + 3]);
                            tmp += ";";
                            file_w.WriteLine(tmp);
                            addr++;
                        }

                        // Fill words are eight F digits, one 0xFF for each byte of the 32-bit
                        // word.
                        if (SizeInBytes / 4 < Convert.ToInt32(GW_RSize.Text))
                        {
                            for (int i = 0; i < Convert.ToInt32(GW_RSize.Text) - SizeInBytes / 4; i++)
                            {
                                tmp = hbyteToString(Convert.ToByte(addr >> 24));
                                tmp += hbyteToString(Convert.ToByte((addr >> 16) & 0xFF));
                                tmp += hbyteToString(Convert.ToByte((addr >> 8) & 0xFF));
                                tmp += hbyteToString(Convert.ToByte(addr & 0xFF));
                                tmp += " : ";
                                tmp += "FFFFFFFF;";
                                file_w.WriteLine(tmp);
                                addr++;
                            }
                        }
                        break;
                    case 64:
                        // Eight bytes per word, printed as sixteen hex digits in address order.
                        for (int i = 0; i < SizeInBytes; i += 8)
                        {
                            tmp = hbyteToString(Convert.ToByte(addr >> 24));
                            tmp += hbyteToString(Convert.ToByte((addr >> 16) & 0xFF));
                            tmp += hbyteToString(Convert.ToByte((addr >> 8) & 0xFF));
                            tmp += hbyteToString(Convert.ToByte(addr & 0xFF));
                            tmp += " : ";
                            tmp += hbyteToString(DataBuf[i]);
                            tmp += hbyteToString(DataBuf[i + 1]);
                            tmp += hbyteToString(DataBuf[i + 2]);
                            tmp += hbyteToString(DataBuf[i + 3]);
                            tmp += hbyteToString(DataBuf[i + 4]);
                            tmp += hbyteToString(DataBuf[i + 5]);
                            tmp += hbyteToString(DataBuf[i + 6]);
                            tmp += hbyteToString(DataBuf[i + 7]);
                            tmp += ";";
                            file_w.WriteLine(tmp);
                            addr++;
                        }

                        // SizeInBytes / 8 is the 64-bit word count; fill lines are sixteen F
                        // digits each.
                        if (SizeInBytes / 8 < Convert.ToInt32(GW_RSize.Text))
                        {
                            for (int i = 0; i < Convert.ToInt32(GW_RSize.Text) - SizeInBytes / 8; i++)
                            {
                                tmp = hbyteToString(Convert.ToByte(addr >> 24));
                                tmp += hbyteToString(Convert.ToByte((addr >> 16) & 0xFF));
                                tmp += hbyteToString(Convert.ToByte((addr >> 8) & 0xFF));
                                tmp += hbyteToString(Convert.ToByte(addr & 0xFF));
                                tmp += " : ";
                                tmp += "FFFFFFFFFFFFFFFF;";
                                file_w.WriteLine(tmp);
                                addr++;
                            }
                        }
                        break;
                }

                // END; closes the CONTENT block for every width, including a width that matched no
                // case.
                tmp = "END;";
                file_w.WriteLine(tmp);

                file_w.Close();
                InfoLb.Text = "Готово :)";
            }

            // Same word order and address column as the Altera branch, in a different text layout:
            // no semicolons and a header whose lines start with #.
            if (GowinRB.Checked)
            {
                string tmp = "";
                int addr = 0;

                DataWidth = Convert.ToInt32(DataWidthCb.Text);

                // The header below prints the ROM Size text as typed rather than SizeInWords; the
                // fill counts parse that text as a number.
                SizeInWords = Convert.ToInt32(GW_RSize.Text);

                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    filePath = saveFile.FileName;
                }
                else
                {
                    InfoLb.Text = "Ошибка :(";
                    return;
                }

                StreamWriter file_w = new StreamWriter(filePath);

                // Three header lines: the address-plus-hex line layout, the depth in words and the
                // width in bits.
                tmp = "#File_format=AddrHex";
                file_w.WriteLine(tmp);
                tmp = "#Address_depth=" + GW_RSize.Text;
                file_w.WriteLine(tmp);
                tmp = "#Data_width=" + Convert.ToString(DataWidth);
                file_w.WriteLine(tmp);

                switch (DataWidth)
                {
                    case 8:
                        // Lines read "ADDRESS : DATA" with no terminator; for example byte 0x5A at
                        // address 3 gives "00000003 : 5A".
                        for (int i = 0; i < SizeInBytes; i++)
                        {
                            tmp = hbyteToString(Convert.ToByte(addr >> 24));
                            tmp += hbyteToString(Convert.ToByte((addr >> 16) & 0xFF));
                            tmp += hbyteToString(Convert.ToByte((addr >> 8) & 0xFF));
                            tmp += hbyteToString(Convert.ToByte(addr & 0xFF));
                            tmp += " : ";
                            tmp += hbyteToString(DataBuf[i]);
                            file_w.WriteLine(tmp);
                            addr++;
                        }

                        // Same fill rule as the Altera layout: FF lines from the next address up
                        // to ROM Size, and none when the data already reaches that size.
                        if (SizeInBytes < Convert.ToInt32(GW_RSize.Text))
                        {
                            for (int i = 0; i < Convert.ToInt32(GW_RSize.Text) - SizeInBytes; i++)
                            {
                                tmp = hbyteToString(Convert.ToByte(addr >> 24));
                                tmp += hbyteToString(Convert.ToByte((addr >> 16) & 0xFF));
                                tmp += hbyteToString(Convert.ToByte((addr >> 8) & 0xFF));
                                tmp += hbyteToString(Convert.ToByte(addr & 0xFF));
                                tmp += " : ";
                                tmp += "FF";
                                file_w.WriteLine(tmp);
                                addr++;
                            }
                        }
                        break;
                    case 16:
                        // i steps by the word size in bytes, and the padding done at the start
                        // keeps i + 1 inside the written data.
                        for (int i = 0; i < SizeInBytes; i += 2)
                        {
                            tmp = hbyteToString(Convert.ToByte(addr >> 24));
                            tmp += hbyteToString(Convert.ToByte((addr >> 16) & 0xFF));
                            tmp += hbyteToString(Convert.ToByte((addr >> 8) & 0xFF));
                            tmp += hbyteToString(Convert.ToByte(addr & 0xFF));
                            tmp += " : ";
                            tmp += hbyteToString(DataBuf[i]);
                            tmp += hbyteToString(DataBuf[i + 1]);
                            file_w.WriteLine(tmp);
                            addr++;
                        }

                        // SizeInBytes / 2 is the number of data lines just written, so the fill
                        // starts right where they end.
                        if (SizeInBytes / 2 < Convert.ToInt32(GW_RSize.Text))
                        {
                            for (int i = 0; i < Convert.ToInt32(GW_RSize.Text) - SizeInBytes / 2; i++)
                            {
                                tmp = hbyteToString(Convert.ToByte(addr >> 24));
                                tmp += hbyteToString(Convert.ToByte((addr >> 16) & 0xFF));
                                tmp += hbyteToString(Convert.ToByte((addr >> 8) & 0xFF));
                                tmp += hbyteToString(Convert.ToByte(addr & 0xFF));
                                tmp += " : ";
                                tmp += "FFFF";
                                file_w.WriteLine(tmp);
                                addr++;
                            }
                        }
                        break;
                    case 32:
                        // Four bytes per word, printed as eight hex digits in address order.
                        for (int i = 0; i < SizeInBytes; i += 4)
                        {
                            tmp = hbyteToString(Convert.ToByte(addr >> 24));
                            tmp += hbyteToString(Convert.ToByte((addr >> 16) & 0xFF));
                            tmp += hbyteToString(Convert.ToByte((addr >> 8) & 0xFF));
                            tmp += hbyteToString(Convert.ToByte(addr & 0xFF));
                            tmp += " : ";
                            tmp += hbyteToString(DataBuf[i]);
                            tmp += hbyteToString(DataBuf[i + 1]);
                            tmp += hbyteToString(DataBuf[i + 2]);
                            tmp += hbyteToString(DataBuf[i + 3]);
                            file_w.WriteLine(tmp);
                            addr++;
                        }

                        if (SizeInBytes / 4 < Convert.ToInt32(GW_RSize.Text))
                        {
                            for (int i = 0; i < Convert.ToInt32(GW_RSize.Text) - SizeInBytes / 4; i++)
                            {
                                tmp = hbyteToString(Convert.ToByte(addr >> 24));
                                tmp += hbyteToString(Convert.ToByte((addr >> 16) & 0xFF));
                                tmp += hbyteToString(Convert.ToByte((addr >> 8) & 0xFF));
                                tmp += hbyteToString(Convert.ToByte(addr & 0xFF));
                                tmp += " : ";
                                tmp += "FFFFFFFF";
                                file_w.WriteLine(tmp);
                                addr++;
                            }
                        }
                        break;
                    case 64:
                        // Eight bytes per word, printed as sixteen hex digits in address order.
                        for (int i = 0; i < SizeInBytes; i += 8)
                        {
                            tmp = hbyteToString(Convert.ToByte(addr >> 24));
                            tmp += hbyteToString(Convert.ToByte((addr >> 16) & 0xFF));
                            tmp += hbyteToString(Convert.ToByte((addr >> 8) & 0xFF));
                            tmp += hbyteToString(Convert.ToByte(addr & 0xFF));
                            tmp += " : ";
                            tmp += hbyteToString(DataBuf[i]);
                            tmp += hbyteToString(DataBuf[i + 1]);
                            tmp += hbyteToString(DataBuf[i + 2]);
                            tmp += hbyteToString(DataBuf[i + 3]);
                            tmp += hbyteToString(DataBuf[i + 4]);
                            tmp += hbyteToString(DataBuf[i + 5]);
                            tmp += hbyteToString(DataBuf[i + 6]);
                            tmp += hbyteToString(DataBuf[i + 7]);
                            file_w.WriteLine(tmp);
                            addr++;
                        }

                        if (SizeInBytes / 8 < Convert.ToInt32(GW_RSize.Text))
                        {
                            for (int i = 0; i < Convert.ToInt32(GW_RSize.Text) - SizeInBytes / 8; i++)
                            {
                                tmp = hbyteToString(Convert.ToByte(addr >> 24));
                                tmp += hbyteToString(Convert.ToByte((addr >> 16) & 0xFF));
                                tmp += hbyteToString(Convert.ToByte((addr >> 8) & 0xFF));
                                tmp += hbyteToString(Convert.ToByte(addr & 0xFF));
                                tmp += " : ";
                                tmp += "FFFFFFFFFFFFFFFF";
                                file_w.WriteLine(tmp);
                                addr++;
                            }
                        }
                        break;
                }
                // Unlike the Altera layout, no closing line follows the last word.
                file_w.Close();
                InfoLb.Text = "Готово :)";
            }

            // This layout has no address column and no fill up to ROM Size: it lists exactly the
            // data words, separated by commas.
            if (XilinxRB.Checked)
            {
                string tmp = "";
                int addr = 0;

                DataWidth = Convert.ToInt32(DataWidthCb.Text);

                // Here SizeInWords is the padded data word count, not the ROM Size value; e.g. 12
                // bytes at width 32 give 3.
                SizeInWords = SizeInBytes / (DataWidth / 8);

                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    filePath = saveFile.FileName;
                }
                else
                {
                    InfoLb.Text = "Ошибка :(";
                    return;
                }

                StreamWriter file_w = new StreamWriter(filePath);

                // Two header lines: data radix 16, then the vector line that the values follow.
                tmp = "memory_initialization_radix = 16;";
                file_w.WriteLine(tmp);
                tmp = "memory_initialization_vector =";
                file_w.WriteLine(tmp);

                switch (DataWidth)
                {
                    case 8:
                        // Each value except the last ends with a comma, and the last ends with a
                        // semicolon: bytes 0x12, 0x34, 0x56 give "12,", "34,", "56;". With no
                        // data, only the two header lines are written.
                        for (int i = 0; i < SizeInBytes; i++)
                        {
                            tmp = hbyteToString(DataBuf[i]);
                            if (i < SizeInBytes - 1) tmp += ","; else tmp += ";";
                            file_w.WriteLine(tmp);
                        }
                        break;
                    case 16:
                        for (int i = 0; i < SizeInBytes; i += 2)
                        {
                            tmp = hbyteToString(DataBuf[i]);
                            tmp += hbyteToString(DataBuf[i + 1]);
                            // i < SizeInBytes - 2 holds for every word but the last, which starts
                            // at SizeInBytes - 2 because SizeInBytes is a whole number of words.
                            if (i < SizeInBytes - 2) tmp += ","; else tmp += ";";
                            file_w.WriteLine(tmp);
                        }
                        break;
                    case 32:
                        for (int i = 0; i < SizeInBytes; i += 4)
                        {
                            tmp = hbyteToString(DataBuf[i]);
                            tmp += hbyteToString(DataBuf[i + 1]);
                            tmp += hbyteToString(DataBuf[i + 2]);
                            tmp += hbyteToString(DataBuf[i + 3]);
                            // The same separator rule; the last 32-bit word starts at SizeInBytes
                            // - 4.
                            if (i < SizeInBytes - 4) tmp += ","; else tmp += ";";
                            file_w.WriteLine(tmp);
                        }
                        break;
                    case 64:
                        for (int i = 0; i < SizeInBytes; i += 8)
                        {
                            tmp = hbyteToString(DataBuf[i]);
                            tmp += hbyteToString(DataBuf[i + 1]);
                            tmp += hbyteToString(DataBuf[i + 2]);
                            tmp += hbyteToString(DataBuf[i + 3]);
                            tmp += hbyteToString(DataBuf[i + 4]);
                            tmp += hbyteToString(DataBuf[i + 5]);
                            tmp += hbyteToString(DataBuf[i + 6]);
                            tmp += hbyteToString(DataBuf[i + 7]);
                            // The same separator rule; the last 64-bit word starts at SizeInBytes
                            // - 8.
                            if (i < SizeInBytes - 8) tmp += ","; else tmp += ";";
                            file_w.WriteLine(tmp);
                        }
                        break;
                }

                // The vector ends with the last word's semicolon, and no further line is written.
                file_w.Close();
                InfoLb.Text = "Готово :)";
            }
        }
    }
}
