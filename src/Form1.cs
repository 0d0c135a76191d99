/*
 * Finds one monster's stat record in a Final Fantasy X PS2 disc image by searching for exact byte
 * patterns, loads its fields into edit controls, and writes the edited values back to the same
 * file positions. The user first opens the image and enters seven known values;
 * searchNUD_ValueChanged splits them into little-endian bytes, and findBtn_Click joins those bytes
 * into two search patterns. Those patterns are matched against a large slice of the file read into
 * memory. The two matched file positions are kept as hex text in addressHPTxtBox and
 * addressGilTxtBox, with "0" meaning not found, and writeBtn_Click reads them back. The Find,
 * Reset and Write buttons enable one another so that Write is only on after a successful Find and
 * before a Reset.
 */
namespace FFX_Enemy_Boss_Tool__PS2_
{
    public partial class Form1 : System.Windows.Forms.Form
    {
		private void findBtn_Click(object sender, System.EventArgs e)
        {
            // Without an image path there is nothing to open, so the search stops here before any
            // control is changed.
            if (string.IsNullOrEmpty(textBox1.Text))
            {
                System.Windows.Forms.MessageBox.Show("Open your Final Fantasy X ISO file first", "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                return;
            }
            // This only warns: after OK is pressed the search still runs with these values.
            if ((hpNUD.Value == 10) && (mpNUD.Value == 0) && (overkillNUD.Value == 10))
            {
                System.Windows.Forms.MessageBox.Show("HP, MP, and Overkill are all set to the lowest/default values.  Did you forget to enter your stat values?", "Important!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            // writeBtn_Click opens ofd.FileName, not textBox1, so copying the path here ties a
            // later write to the file that this search read.
            ofd.FileName = textBox1.Text;
			
			//The other 2 hidden controls
			addressHPTxtBox.Text = "0";
            // "0" is the "no address" marker that writeBtn_Click and the page 2 enabling below
            // test for. A real address can never format as "0", because it is at least the base
            // offset written as eight hex digits.
            addressGilTxtBox.Text = "0";
			
			//Page 1 ************************************************************
            // Page 1 Text Boxes
            editHPNUD.Value = 10;
            // Every edit field is put back to its starting value before the search, so a failed
            // search that returns early leaves defaults on screen rather than the previous
            // monster's data.
            editMPNUD.Value = 0;
            editOverkillNUD.Value = 10;
            editStrengthNUD.Value = 1;
            editDefNUD.Value = 0;
            editMagicNUD.Value = 0;
            editMagDefNUD.Value = 0;
            editAgilityNUD.Value = 0;
            editLuckNUD.Value = 0;
            editEvadeNUD.Value = 0;
            editAccuracyNUD.Value = 0;
            resistDeath1NUD.Value = 0;
            resistZombie2NUD.Value = 0;
            resistPetrify3NUD.Value = 0;
            resistPoison4NUD.Value = 0;
            resistPoison4DamageNUD.Value = 0;
            resistPowerBreak5NUD.Value = 0;
            resistMagicBreak6NUD.Value = 0;
            resistArmorBreak7NUD.Value = 0;
            resistMentalBreak8NUD.Value = 0;
            resistProvoke9NUD.Value = 0;
            resistSleep10NUD.Value = 0;
            resistSilence11NUD.Value = 0;
            resistBlind12NUD.Value = 0;
            resistSlow13NUD.Value = 0;
			
			//Elemental Bonus boxes
            absorb1NUD.Value = 0;
            null2NUD.Value = 0;
            resist3NUD.Value = 0;
            weak4NUD.Value = 0;
            // The combos are only set to "100%" here. After a load, the four bonus fields below
            // hold the bytes read from the file, and the combos are not set from them.
            fireCombo.SelectedItem = "100%";
            iceCombo.SelectedItem = "100%";
            lightningCombo.SelectedItem = "100%";
            waterCombo.SelectedItem = "100%";
            holyCombo.SelectedItem = "100%";
			
			//Page 2 ************************************************************
            //Page 2 Text Boxes
            editGilNUD.Value = 0;
            editAPNoOverkillNUD.Value = 0;
            editAPOverkillNUD.Value = 0;
            itemCommonNoOverkillNUD.Value = 0;
            itemCommonNoOverkillAmtNUD.Value = 0;
            itemCommonOverkillNUD.Value = 0;
            itemCommonOverkillAmtNUD.Value = 0;
            itemRareNoOverkillNUD.Value = 0;
            itemRareNoOverkillAmtNUD.Value = 0;
            itemRareOverkillNUD.Value = 0;
            itemRareOverkillAmtNUD.Value = 0;
            stealCommonNUD.Value = 0;
            stealCommonAmtNUD.Value = 0;
            stealRareNUD.Value = 0;
            stealRareAmtNUD.Value = 0;
            bribeNUD.Value = 0;
            bribeAmtNUD.Value = 0;

            //Hex bytes from HP,MP,Strength,Gil,And AP
            byte hp1 = (byte)hpByte1NUD.Value;
            byte hp2 = (byte)hpByte2NUD.Value;
            byte hp3 = (byte)hpByte3NUD.Value;
            byte hp4 = (byte)hpByte4NUD.Value;
            byte mp1 = (byte)mpByte1NUD.Value;
            byte mp2 = (byte)mpByte2NUD.Value;
            byte mp3 = (byte)mpByte3NUD.Value;
            byte mp4 = (byte)mpByte4NUD.Value;
            byte overkill1 = (byte)overkillByte1NUD.Value;
            byte overkill2 = (byte)overkillByte2NUD.Value;
            byte overkill3 = (byte)overkillByte3NUD.Value;
            byte overkill4 = (byte)overkillByte4NUD.Value;
            byte strength1 = (byte)strengthByte1NUD.Value;
            byte gil1 = (byte)gilByte1NUD.Value;
            byte gil2 = (byte)gilByte2NUD.Value;
            byte ap1 = (byte)apByte1NUD.Value;
            byte ap2 = (byte)apByte2NUD.Value;
            byte apOverkill1 = (byte)apOverkillByte1NUD.Value;
            // The first pattern is 13 bytes in a row: HP, MP and Overkill as 4 bytes each, then
            // Strength. The second is Gil, AP and AP with Overkill as 2 bytes each.
            byte apOverkill2 = (byte)apOverkillByte2NUD.Value;
			//Array that contains the pattern for HP,MP,Strength search
            byte[] hpStrength1 = { hp1, hp2, hp3, hp4, mp1, mp2, mp3, mp4, overkill1, overkill2, overkill3, overkill4, strength1 };
            //Array of bytes that go before the data for Gil, AP, Items, etc
            byte[] gilAp1 = { gil1, gil2, ap1, ap2, apOverkill1, apOverkill2 };
            // Buffer to read from the file
            byte[] buffer = new byte[55967744];
			
			// The buffer holds the file's bytes from position 933888000 (0x37AA0000) onward. A
			// match at buffer index i therefore stands at file position i + 933888000, which is
			// why every read below adds that base back to offsetPos.
			using (System.IO.BinaryReader b = new System.IO.BinaryReader(new System.IO.FileStream(ofd.FileName, System.IO.FileMode.Open)))
            {
                //Seek to the first data block
                b.BaseStream.Seek(933888000, System.IO.SeekOrigin.Begin);
                //Read the next 55967744 bytes and store them into the buffer
                b.Read(buffer, 0, 55967744);
                //Keeps a copy of our positional offset after the 1st pattern is found
                int offsetPos = 0;

                // The loop body runs once. It ends either by returning when nothing is found or by
                // the break after a successful load.
                for (int x = 0; x < 1; x++)
                {
                    //This is for the whole HP/MP/Strength download, it will loop through and if the whole
                    // 13 bytes aren't found it will return "-1"
                    offsetPos = PatternAt(buffer, hpStrength1, offsetPos);
                    //If we couldn't find a match
                    if (offsetPos < 0)
                    {
                        // The early return leaves Find enabled and the addresses at "0", so the
                        // user can change the inputs and search again.
                        System.Windows.Forms.MessageBox.Show("Couldn't find a match.\n\nMake sure you entered all 7 of the stats correctly.  You can try searching for another monster if you'd like.\n\nYou can click on the 'Info for entering monster stats' button for detailed info.", "No match found", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						return;
                    }
                    //We found a match
                    else
                    {
                        //The found offset already points at the start of the HP value

                        //Reads the 4 bytes into an unsigned 32-bit integer and 
                        // stores the value into the editHP NUD
                        //When you type the numbers in yourself, it knows it's 4-bytes and takes the value you input and changes the 4 bytes correctly
                        //When you take values out of the data, you need to specify 4-bytes
                        b.BaseStream.Position = offsetPos + 933888000;
                        // The fields are read from the file stream, not the buffer, at the matched
                        // position, and ReadUInt32 decodes little-endian. If the match is at
                        // buffer index 0x20, HP is read at 0x37AA0020 and the stored address text
                        // is "37AA0020".
                        editHPNUD.Value = b.ReadUInt32();
                        //Stores the address of the initial HP value for writing later
						addressHPTxtBox.Text = (offsetPos + 933888000).ToString("X8");
                        // 933888004 + n is the HP address + 4 + n. So MP sits at +4, Overkill at
                        // +8, and the eight one-byte stats Strength through Accuracy sit at +12
                        // through +19 from HP.
                        b.BaseStream.Position = offsetPos + 933888004;
                        editMPNUD.Value = b.ReadUInt32();
                        b.BaseStream.Position = offsetPos + 933888004 + 4;
                        editOverkillNUD.Value = b.ReadUInt32();
                        b.BaseStream.Position = offsetPos + 933888004 + 8;
                        editStrengthNUD.Value = b.ReadByte();
                        b.BaseStream.Position = offsetPos + 933888004 + 9;
                        editDefNUD.Value = b.ReadByte();
                        b.BaseStream.Position = offsetPos + 933888004 + 10;
                        editMagicNUD.Value = b.ReadByte();
                        b.BaseStream.Position = offsetPos + 933888004 + 11;
                        editMagDefNUD.Value = b.ReadByte();
                        b.BaseStream.Position = offsetPos + 933888004 + 12;
                        editAgilityNUD.Value = b.ReadByte();
                        b.BaseStream.Position = offsetPos + 933888004 + 13;
                        editLuckNUD.Value = b.ReadByte();
                        b.BaseStream.Position = offsetPos + 933888004 + 14;
                        editEvadeNUD.Value = b.ReadByte();
                        b.BaseStream.Position = offsetPos + 933888004 + 15;
                        editAccuracyNUD.Value = b.ReadByte();
						//Now the element and status values
                        b.BaseStream.Position = offsetPos + 933888004 + 23;
                        // Measured from the HP address, Death, Zombie, Petrify and Poison
                        // resistance are at +27 through +30.
                        resistDeath1NUD.Value = b.ReadByte();
                        b.BaseStream.Position = offsetPos + 933888004 + 24;
                        resistZombie2NUD.Value = b.ReadByte();
                        b.BaseStream.Position = offsetPos + 933888004 + 25;
                        resistPetrify3NUD.Value = b.ReadByte();
                        b.BaseStream.Position = offsetPos + 933888004 + 26;
                        resistPoison4NUD.Value = b.ReadByte();
                        // Poison damage is at +22, before Death. The four elemental masks absorb,
                        // null, resist and weak follow at +23 through +26. writeBtn_Click relies
                        // on these 13 bytes, +22 through +34, being contiguous.
                        b.BaseStream.Position = offsetPos + 933888004 + 18;
                        resistPoison4DamageNUD.Value = b.ReadByte();
                        b.BaseStream.Position = offsetPos + 933888004 + 19;
                        absorb1NUD.Value = b.ReadByte();
                        b.BaseStream.Position = offsetPos + 933888004 + 20;
                        null2NUD.Value = b.ReadByte();
                        b.BaseStream.Position = offsetPos + 933888004 + 21;
                        resist3NUD.Value = b.ReadByte();
                        b.BaseStream.Position = offsetPos + 933888004 + 22;
                        weak4NUD.Value = b.ReadByte();
                        // The break resistances are at +31 through +34, Provoke at +37, Sleep,
                        // Silence and Blind at +39 through +41, and Slow at +51. The bytes in the
                        // gaps are neither read nor written.
                        b.BaseStream.Position = offsetPos + 933888004 + 27;
                        resistPowerBreak5NUD.Value = b.ReadByte();
                        b.BaseStream.Position = offsetPos + 933888004 + 28;
                        resistMagicBreak6NUD.Value = b.ReadByte();
                        b.BaseStream.Position = offsetPos + 933888004 + 29;
                        resistArmorBreak7NUD.Value = b.ReadByte();
                        b.BaseStream.Position = offsetPos + 933888004 + 30;
                        resistMentalBreak8NUD.Value = b.ReadByte();
                        b.BaseStream.Position = offsetPos + 933888004 + 33;
                        resistProvoke9NUD.Value = b.ReadByte();
                        b.BaseStream.Position = offsetPos + 933888004 + 35;
                        resistSleep10NUD.Value = b.ReadByte();
                        b.BaseStream.Position = offsetPos + 933888004 + 36;
                        resistSilence11NUD.Value = b.ReadByte();
                        b.BaseStream.Position = offsetPos + 933888004 + 37;
                        resistBlind12NUD.Value = b.ReadByte();
                        b.BaseStream.Position = offsetPos + 933888004 + 47;
                        resistSlow13NUD.Value = b.ReadByte();
						
						//Check for Gil + AP
                        if (gilNUD.Value == 0 && apNUD.Value == 0 && apOverkillNUD.Value == 0)
                        {
                            System.Windows.Forms.MessageBox.Show("The 'Gil won', 'AP won', and 'AP won w/Overkill' values are all set to zero.  If you forgot to set them, you can go back and change the values.\n\nIf those 3 values are supposed to be zero, note that you will not be able to edit any of those things on the second page if the editor finds a match.  Although, you can still edit anything on the first page (stats, status, and elemental).", "Important!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        }
                        //Find start of Gil + AP
                        else
                        {
                            //Instead of another download, we can simply reposition the BaseStream to where the first data block was found
                            b.BaseStream.Seek(offsetPos + 933888000, System.IO.SeekOrigin.Begin);
                            //Reuses offsetPos
                            offsetPos = PatternAt(buffer, gilAp1, offsetPos);
                            // offsetPos now holds the Gil match's buffer index. The search started
                            // at the stats match's index, so only a Gil block at or after the
                            // stats block can be found. On -1 the address stays "0", and the page
                            // 1 data already loaded is kept.
                            if (offsetPos < 0)
                            {
                                System.Windows.Forms.MessageBox.Show("Couldn't find the Gil ISO base address.\n\nYou can try editing anything on the first page (stats, status, and elemental) but the Gil, AP, items, etc from the 2nd page won't be accessible since the program doesn't know the ISO addresses for those.  You can try searching for another monster if you'd like.", "Important!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            }
                            else
                            {
                                // The Gil block starts with three little-endian 16-bit values: Gil
                                // at +0, AP at +2 and AP with Overkill at +4. For example, Gil 300
                                // is stored as 2C 01.
                                b.BaseStream.Position = offsetPos + 933888000;
                                // Like the HP address, this address is stored as eight hex digits
                                // so that writeBtn_Click can parse it back with base 16.
                                editGilNUD.Value = b.ReadUInt16();
                                //Stores the address of the initial GIL value for writing later
                                addressGilTxtBox.Text = (offsetPos + 933888000).ToString("X8");
                                b.BaseStream.Position = offsetPos + 933888000 + 2;
                                editAPNoOverkillNUD.Value = b.ReadUInt16();
                                b.BaseStream.Position = offsetPos + 933888000 + 4;
                                editAPOverkillNUD.Value = b.ReadUInt16();
                                b.BaseStream.Position = offsetPos + 933888000 + 12;
                                // Measured from the Gil address, the drop item bytes are at +12
                                // and +14 and their amounts at +20 and +21. The overkill drops are
                                // at +24 and +26 with amounts at +32 and +33.
                                itemCommonNoOverkillNUD.Value = b.ReadByte();
                                b.BaseStream.Position = offsetPos + 933888000 + 14;
                                itemRareNoOverkillNUD.Value = b.ReadByte();
                                b.BaseStream.Position = offsetPos + 933888000 + 20;
                                itemCommonNoOverkillAmtNUD.Value = b.ReadByte();
                                b.BaseStream.Position = offsetPos + 933888000 + 21;
                                itemRareNoOverkillAmtNUD.Value = b.ReadByte();
                                b.BaseStream.Position = offsetPos + 933888000 + 24;
                                itemCommonOverkillNUD.Value = b.ReadByte();
                                b.BaseStream.Position = offsetPos + 933888000 + 26;
                                itemRareOverkillNUD.Value = b.ReadByte();
                                b.BaseStream.Position = offsetPos + 933888000 + 32;
                                itemCommonOverkillAmtNUD.Value = b.ReadByte();
                                b.BaseStream.Position = offsetPos + 933888000 + 33;
                                itemRareOverkillAmtNUD.Value = b.ReadByte();
                                b.BaseStream.Position = offsetPos + 933888000 + 36;
                                // Steal items are at +36 and +38 with amounts at +40 and +41, then
                                // the bribe item at +42 and its amount at +44.
                                stealCommonNUD.Value = b.ReadByte();
                                b.BaseStream.Position = offsetPos + 933888000 + 38;
                                stealRareNUD.Value = b.ReadByte();
                                b.BaseStream.Position = offsetPos + 933888000 + 40;
                                stealCommonAmtNUD.Value = b.ReadByte();
                                b.BaseStream.Position = offsetPos + 933888000 + 41;
                                stealRareAmtNUD.Value = b.ReadByte();
                                b.BaseStream.Position = offsetPos + 933888000 + 42;
                                bribeNUD.Value = b.ReadByte();
                                b.BaseStream.Position = offsetPos + 933888000 + 44;
                                bribeAmtNUD.Value = b.ReadByte();
                            }
                        }
                        //Disable the button so you don't keep downloading
                        findBtn.Enabled = false;
                        // Find stays off until Reset, and the search inputs are locked with it, so
                        // the stored addresses always belong to the values shown in the search
                        // boxes.
                        resetBtn.Enabled = true;
                        writeBtn.Enabled = true;
                        //Gray out/disable the boxes for HP + MP + Overkill + Strength
                        hpNUD.Enabled = false;
                        mpNUD.Enabled = false;
                        overkillNUD.Enabled = false;
                        strengthNUD.Enabled = false;
                        gilNUD.Enabled = false;
                        apNUD.Enabled = false;
                        apOverkillNUD.Enabled = false;
                        //Enable boxes
                        editHPNUD.Enabled = true;
                        // Page 1 is enabled after every stats match, whether or not the Gil block
                        // was found.
                        editMPNUD.Enabled = true;
                        editOverkillNUD.Enabled = true;
                        editStrengthNUD.Enabled = true;
                        editDefNUD.Enabled = true;
                        editMagicNUD.Enabled = true;
                        editMagDefNUD.Enabled = true;
                        editAgilityNUD.Enabled = true;
                        editLuckNUD.Enabled = true;
                        editEvadeNUD.Enabled = true;
                        editAccuracyNUD.Enabled = true;
                        resistDeath1NUD.Enabled = true;
                        resistZombie2NUD.Enabled = true;
                        resistPetrify3NUD.Enabled = true;
                        resistPoison4NUD.Enabled = true;
                        resistPoison4DamageNUD.Enabled = true;
                        resistPowerBreak5NUD.Enabled = true;
                        resistMagicBreak6NUD.Enabled = true;
                        resistArmorBreak7NUD.Enabled = true;
                        resistMentalBreak8NUD.Enabled = true;
                        resistProvoke9NUD.Enabled = true;
                        resistSleep10NUD.Enabled = true;
                        resistSilence11NUD.Enabled = true;
                        resistBlind12NUD.Enabled = true;
                        resistSlow13NUD.Enabled = true;
                        fireCombo.Enabled = true;
                        iceCombo.Enabled = true;
                        lightningCombo.Enabled = true;
                        waterCombo.Enabled = true;
                        holyCombo.Enabled = true;
                        // Page 2 is enabled only when a Gil address was stored, using the same "0"
                        // test that writeBtn_Click uses before writing that block.
                        if (addressGilTxtBox.Text != "0")
                        {
                            editGilNUD.Enabled = true;
                            editAPNoOverkillNUD.Enabled = true;
                            editAPOverkillNUD.Enabled = true;
                            itemCommonNoOverkillNUD.Enabled = true;
                            itemCommonNoOverkillAmtNUD.Enabled = true;
                            itemCommonOverkillNUD.Enabled = true;
                            itemCommonOverkillAmtNUD.Enabled = true;
                            itemRareNoOverkillNUD.Enabled = true;
                            itemRareNoOverkillAmtNUD.Enabled = true;
                            itemRareOverkillNUD.Enabled = true;
                            itemRareOverkillAmtNUD.Enabled = true;
                            stealCommonNUD.Enabled = true;
                            stealCommonAmtNUD.Enabled = true;
                            stealRareNUD.Enabled = true;
                            stealRareAmtNUD.Enabled = true;
                            bribeNUD.Enabled = true;
                            bribeAmtNUD.Enabled = true;
                        }
						System.Windows.Forms.MessageBox.Show("Finished searching and found a match.\n\nYou can now edit your monster stats.", "Found a match", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						// This leaves the single-pass loop and then the using block, which closes
						// the file before any write can open it.
						break;
                    }//end else/one of the matches for HP,MP and Strength was found
                }//end for 
            }//end using
			
		}//End findBtn_Click()

        /// <summary>
        /// The index of the first place at or after start where all of pattern stands in source,
        /// else -1.
        /// </summary>
        private static int PatternAt(byte[] source, byte[] pattern, int start)
        {
            // The loop stops at the last index where the whole pattern still fits. A pattern
            // longer than source makes the loop run zero times, so the result is -1.
            for (int i = start; i <= source.Length - pattern.Length; i++)
            {
                int j = 0;
                // This compares forward byte by byte and stops at the first difference. For source
                // 01 02 03 and pattern 02 03, index 0 fails at j = 0, and index 1 reaches j = 2
                // and is returned.
                while (j < pattern.Length && source[i + j] == pattern[j])
                {
                    j++;
                }
                if (j == pattern.Length)
                {
                    return i;
                }
            }
            // No index from start onward held every pattern byte in order.
            return -1;
        }

        /// <summary>
        /// Keeps the hidden byte controls equal to the seven search inputs' bytes, little-endian,
        /// byte 1 the lowest.
        /// </summary>
        private void searchNUD_ValueChanged(object sender, System.EventArgs e)
        {
            // All seven values are split again whenever any one changes, so the hidden bytes never
            // lag behind the inputs that findBtn_Click reads.
            SplitBytes(hpNUD.Value, hpByte1NUD, hpByte2NUD, hpByte3NUD, hpByte4NUD);
            SplitBytes(mpNUD.Value, mpByte1NUD, mpByte2NUD, mpByte3NUD, mpByte4NUD);
            SplitBytes(overkillNUD.Value, overkillByte1NUD, overkillByte2NUD, overkillByte3NUD, overkillByte4NUD);
            SplitBytes(strengthNUD.Value, strengthByte1NUD);
            SplitBytes(gilNUD.Value, gilByte1NUD, gilByte2NUD);
            SplitBytes(apNUD.Value, apByte1NUD, apByte2NUD);
            SplitBytes(apOverkillNUD.Value, apOverkillByte1NUD, apOverkillByte2NUD);
        }

        /// <summary>
        /// Fills the given controls in order with value's bytes, lowest first. Bits above the last
        /// control are not kept: Gil 70000 (0x11170) gives 0x70 and 0x11 to the two Gil controls,
        /// and its 0x01 is dropped.
        /// </summary>
        private static void SplitBytes(decimal value, params System.Windows.Forms.NumericUpDown[] bytes)
        {
            // The decimal-to-ulong conversion drops any fractional part before the bytes are
            // taken.
            ulong rest = (ulong)value;
            foreach (System.Windows.Forms.NumericUpDown lowest in bytes)
            {
                // This keeps the lowest 8 bits for the current control, then shifts them away so
                // the next control gets the following byte.
                lowest.Value = rest & 0xFF;
                rest >>= 8;
            }
        }

        /// <summary>
        /// Writes the edit fields back into the searched image, each at the place and width that
        /// findBtn_Click reads it from. Page 2 only when its address was found.
        /// </summary>
        private void writeBtn_Click(object sender, System.EventArgs e)
        {
            // This parses the hex text stored by findBtn_Click, for example "37AA0020" becomes
            // 0x37AA0020. Write is only enabled after an HP match has set this text.
            long hp = System.Convert.ToInt64(addressHPTxtBox.Text, 16);
            // FileMode.Open writes into the existing file at the given positions and changes only
            // the bytes written.
            using (System.IO.BinaryWriter w = new System.IO.BinaryWriter(new System.IO.FileStream(ofd.FileName, System.IO.FileMode.Open)))
            {
                w.BaseStream.Position = hp;
                // Each Write moves the position forward by its width. These three 32-bit
                // little-endian values therefore fill +0 through +11, which are HP, MP and
                // Overkill.
                w.Write((uint)editHPNUD.Value);
                w.Write((uint)editMPNUD.Value);
                w.Write((uint)editOverkillNUD.Value);
                // These are eight single bytes at +12 through +19, in the same order findBtn_Click
                // reads them, Strength through Accuracy.
                WriteBytes(w, hp + 12, editStrengthNUD, editDefNUD, editMagicNUD, editMagDefNUD, editAgilityNUD, editLuckNUD, editEvadeNUD, editAccuracyNUD);
                // Thirteen bytes at +22 through +34: poison damage, the four element masks, Death
                // through Poison, then the four break resistances. The argument order must follow
                // the file order, since each byte lands one after the last.
                WriteBytes(w, hp + 22, resistPoison4DamageNUD, absorb1NUD, null2NUD, resist3NUD, weak4NUD, resistDeath1NUD, resistZombie2NUD, resistPetrify3NUD, resistPoison4NUD, resistPowerBreak5NUD, resistMagicBreak6NUD, resistArmorBreak7NUD, resistMentalBreak8NUD);
                // These three calls place Provoke at +37, Sleep, Silence and Blind at +39 through
                // +41, and Slow at +51, skipping the unread gaps.
                WriteBytes(w, hp + 37, resistProvoke9NUD);
                WriteBytes(w, hp + 39, resistSleep10NUD, resistSilence11NUD, resistBlind12NUD);
                WriteBytes(w, hp + 51, resistSlow13NUD);
                // The "0" marker means no Gil block was found, so page 2 is not written at all.
                if (addressGilTxtBox.Text != "0")
                {
                    long gil = System.Convert.ToInt64(addressGilTxtBox.Text, 16);
                    w.BaseStream.Position = gil;
                    // Gil, AP and AP with Overkill go out as 16-bit little-endian values at +0, +2
                    // and +4, the widths findBtn_Click reads with ReadUInt16.
                    w.Write((ushort)editGilNUD.Value);
                    w.Write((ushort)editAPNoOverkillNUD.Value);
                    w.Write((ushort)editAPOverkillNUD.Value);
                    // Each group is written at the same offset from the Gil address at which
                    // findBtn_Click reads it.
                    WriteBytes(w, gil + 12, itemCommonNoOverkillNUD);
                    WriteBytes(w, gil + 14, itemRareNoOverkillNUD);
                    WriteBytes(w, gil + 20, itemCommonNoOverkillAmtNUD, itemRareNoOverkillAmtNUD);
                    WriteBytes(w, gil + 24, itemCommonOverkillNUD);
                    WriteBytes(w, gil + 26, itemRareOverkillNUD);
                    WriteBytes(w, gil + 32, itemCommonOverkillAmtNUD, itemRareOverkillAmtNUD);
                    WriteBytes(w, gil + 36, stealCommonNUD);
                    WriteBytes(w, gil + 38, stealRareNUD);
                    // Three bytes in a row at +40 through +42: common steal amount, rare steal
                    // amount, then the bribe item.
                    WriteBytes(w, gil + 40, stealCommonAmtNUD, stealRareAmtNUD, bribeNUD);
                    WriteBytes(w, gil + 44, bribeAmtNUD);
                }
            }
            // This runs only after the using block has closed the writer.
            System.Windows.Forms.MessageBox.Show("Finished writing your changes to the ISO.", "Changes written", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        // Writes one byte for each field, one after another from position.
        private static void WriteBytes(System.IO.BinaryWriter w, long position, params System.Windows.Forms.NumericUpDown[] fields)
        {
            // Setting the position on every call means a group only touches its own bytes. The
            // gaps between groups are left as they are in the file.
            w.BaseStream.Position = position;
            foreach (System.Windows.Forms.NumericUpDown field in fields)
            {
                // Each field becomes one byte, so only values from 0 to 255 map to a single stored
                // byte.
                w.Write((byte)field.Value);
            }
        }

        /// <summary>
        /// Sets the chosen element's bit (fire 1, ice 2, lightning 4, water 8, holy 16) in the one of
        /// absorb1NUD, null2NUD, resist3NUD and weak4NUD that the choice names and clears it in the
        /// others. "100%" sets it in none.
        /// </summary>
        private void elementCombo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The sender's place in the list picks the bit: index 0 (fire) gives 1 << 0 = 1, index
            // 3 (water) gives 1 << 3 = 8.
            int bit = 1 << System.Array.IndexOf(new object[] { fireCombo, iceCombo, lightningCombo, waterCombo, holyCombo }, sender);
            // The choice's place picks the bonus field: "Absorb" 0, "0%" 1, "50%" 2, "150%" 3.
            // "100%" is not in the list, so chosen is -1 and no field matches it.
            int chosen = System.Array.IndexOf(new object[] { "Absorb", "0%", "50%", "150%" }, ((System.Windows.Forms.ComboBox)sender).SelectedItem);
            System.Windows.Forms.NumericUpDown[] bonus = { absorb1NUD, null2NUD, resist3NUD, weak4NUD };
            for (int i = 0; i < bonus.Length; i++)
            {
                // First the element's bit is cleared in this field, so an element is set in at
                // most one of the four fields.
                int bits = (int)bonus[i].Value & ~bit;
                // For example, with ice (bit 2) chosen as "50%", resist3NUD gets bit 2 set. If
                // absorb1NUD was 3, it becomes 1 and keeps fire's bit.
                bonus[i].Value = (i == chosen) ? (bits | bit) : bits;
            }
        }

        /// <summary>
        /// Lets the search inputs change again for another monster. Write is locked, so nothing goes
        /// to the old addresses.
        /// </summary>
        private void resetBtn_Click(object sender, System.EventArgs e)
        {
            // Find and the search inputs are enabled again, so new values can be entered and split
            // into new search bytes.
            findBtn.Enabled = true;
            hpNUD.Enabled = true;
            mpNUD.Enabled = true;
            overkillNUD.Enabled = true;
            strengthNUD.Enabled = true;
            gilNUD.Enabled = true;
            apNUD.Enabled = true;
            apOverkillNUD.Enabled = true;
            // The edit fields and stored addresses are left as they are. With Write off they
            // cannot be written until the next Find clears and reloads them.
            resetBtn.Enabled = false;
            writeBtn.Enabled = false;
        }

        private void infoBtn_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("Open your ISO file first.\n\nThen enter seven of the monster's values: HP, MP, Overkill, Strength, Gil won, AP won, and AP won w/Overkill, and click 'Find monster'.\n\nThey must be exact, because they are searched for as bytes in the ISO: HP, MP, and Overkill 4 bytes each, Strength 1 byte, Gil and both AP values 2 bytes each.\n\nIf Gil won, AP won, and AP won w/Overkill are all 0, the second page (Gil, AP, items, steal, bribe) is skipped.", "Info for entering monster stats", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        private void openBtn_Click(object sender, System.EventArgs e)
        {
            // The dialog's FileName is set from the user's choice and is also the path
            // findBtn_Click sets and writeBtn_Click opens.
            if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // findBtn_Click checks this text box and copies it back into ofd.FileName before
                // each search.
                textBox1.Text = ofd.FileName;
            }
        }
    }//end Form1
}//end namespace
