/*
 * Each test finds the monster, edits fields and clicks Write, then reads the image back to check
 * the written bytes and those around them.
 */
namespace FFX_Enemy_Boss_Tool__PS2_.Tests
{
    public class WriteTests
    {
        [Xunit.Fact]
        public void WriteSavesBothPagesAndTheElementChoiceInPlace()
        {
            using (Editor editor = new Editor())
            {
                editor.PutMonster();
                // Bytes between fields, which no write may touch
                editor.Put(Editor.Monster + 20, 0x77);
                editor.Put(Editor.GilBlock + 13, 0x66);
                editor.Find(1000, 20, 300, 15, 500, 12, 18);
                editor.Get<System.Windows.Forms.NumericUpDown>("editHPNUD").Value = 70000;
                editor.Get<System.Windows.Forms.NumericUpDown>("editDefNUD").Value = 200;
                editor.Get<System.Windows.Forms.NumericUpDown>("resistSlow13NUD").Value = 40;
                editor.Get<System.Windows.Forms.NumericUpDown>("editGilNUD").Value = 700;
                editor.Get<System.Windows.Forms.NumericUpDown>("itemCommonNoOverkillNUD").Value = 50;
                // Fire was absorbed (bit 1 in the absorb byte); now it is weak.
                editor.Get<System.Windows.Forms.ComboBox>("fireCombo").SelectedItem = "150%";
                // Fire's 150% clears bit 1 in the absorb byte and sets it in the weak byte, so
                // absorb 1 becomes 0 and weak 8 becomes 9, while null 2 and resist 4 keep their
                // values.
                editor.Get<System.Windows.Forms.Button>("writeBtn").PerformClick();

                Xunit.Assert.Equal(new[] { "Found a match", "Changes written" }, editor.Captions);
                // HP 70000 is 0x00011170, written little-endian as 70 11 01 00, with MP 20
                // following at offset 4.
                Xunit.Assert.Equal(new byte[] { 0x70, 0x11, 0x01, 0, 20 }, editor.Read(Editor.Monster, 5));
                // Strength keeps 15 and Defense 200 lands at byte 13.
                Xunit.Assert.Equal(new byte[] { 15, 200 }, editor.Read(Editor.Monster + 12, 2));
                // Accuracy, two bytes between, poison damage, absorb, null, resist, weak
                Xunit.Assert.Equal(new byte[] { 9, 0x77, 0, 25, 0, 2, 4, 9 }, editor.Read(Editor.Monster + 19, 8));
                Xunit.Assert.Equal(new byte[] { 40 }, editor.Read(Editor.Monster + 51, 1));
                // Gil 700 is 0x02BC, written as BC 02; AP 12 is untouched.
                Xunit.Assert.Equal(new byte[] { 0xBC, 0x02, 12 }, editor.Read(Editor.GilBlock, 3));
                // The common drop 50 replaces 42 at GilBlock + 12, and the 0x66 after it survives.
                Xunit.Assert.Equal(new byte[] { 50, 0x66 }, editor.Read(Editor.GilBlock + 12, 2));
            }
        }

        [Xunit.Fact]
        public void WriteWithoutAGilBlockChangesPageOneOnly()
        {
            using (Editor editor = new Editor())
            {
                editor.PutMonster();
                // Gil 501 matches no Gil/AP block, so the Gil address stays 0 and Write may change
                // page 1 only.
                editor.Find(1000, 20, 300, 15, 501, 12, 18);
                editor.Get<System.Windows.Forms.NumericUpDown>("editHPNUD").Value = 2000;
                editor.Get<System.Windows.Forms.Button>("writeBtn").PerformClick();

                Xunit.Assert.Equal(new[] { "Important!", "Found a match", "Changes written" }, editor.Captions);
                // HP 2000 is 0x07D0, written as D0 07.
                Xunit.Assert.Equal(new byte[] { 0xD0, 0x07 }, editor.Read(Editor.Monster, 2));
                // The real Gil/AP block keeps its planted bytes.
                Xunit.Assert.Equal(new byte[] { 0xF4, 0x01, 12, 0, 18, 0 }, editor.Read(Editor.GilBlock, 6));
                // Page 2 has no address: nothing is written at the image's start either.
                Xunit.Assert.Equal(new byte[46], editor.Read(0, 46));
            }
        }
    }
}
