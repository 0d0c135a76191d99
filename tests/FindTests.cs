/*
 * Each test builds an Editor on a fresh image, clicks Find and checks the captions, the loaded
 * fields, the hidden address boxes and which controls are enabled. Addresses are hexadecimal
 * offsets: Region 933888000 is 0x37AA0000, so Monster at Region + 0x1000 shows as 37AA1000.
 */
namespace FFX_Enemy_Boss_Tool__PS2_.Tests
{
    public class FindTests
    {
        [Xunit.Fact]
        public void FindLoadsBothPagesFromTheMonsterAndTheGilBlockAfterIt()
        {
            using (Editor editor = new Editor())
            {
                // PutMonster also plants a near miss with Strength 16 and an earlier Gil/AP block
                // holding item 99, so the expected common drop of 42 shows that the block after
                // the match is the one read.
                editor.PutMonster();
                editor.Find(1000, 20, 300, 15, 500, 12, 18);

                Xunit.Assert.Equal(new[] { "Found a match" }, editor.Captions);
                // Defense 7 is byte 13 of the block, Accuracy 9 byte 19, poison damage 25 byte 22,
                // the absorb and weak bits bytes 23 and 26, Death 100 byte 27 and Slow 30 byte 51.
                Xunit.Assert.Equal(new decimal[] { 1000, 20, 300, 15, 7, 9, 25, 1, 8, 100, 30 }, editor.Values("editHPNUD", "editMPNUD", "editOverkillNUD", "editStrengthNUD", "editDefNUD", "editAccuracyNUD", "resistPoison4DamageNUD", "absorb1NUD", "weak4NUD", "resistDeath1NUD", "resistSlow13NUD"));
                Xunit.Assert.Equal(new decimal[] { 500, 12, 18, 42, 3 }, editor.Values("editGilNUD", "editAPNoOverkillNUD", "editAPOverkillNUD", "itemCommonNoOverkillNUD", "bribeAmtNUD"));
                Xunit.Assert.Equal("37AA1000", editor.Get<System.Windows.Forms.TextBox>("addressHPTxtBox").Text);
                Xunit.Assert.Equal("37AA1100", editor.Get<System.Windows.Forms.TextBox>("addressGilTxtBox").Text);
                // After a match, Find and hpNUD lock while Reset and the edit fields open;
                // absorb1NUD stays disabled.
                Xunit.Assert.Equal(new[] { false, false, true, true, true, true, false }, editor.Enabled("findBtn", "hpNUD", "resetBtn", "editHPNUD", "fireCombo", "editGilNUD", "absorb1NUD"));
            }
        }

        [Xunit.Fact]
        public void FindWithoutAnImagePathOnlyAsksForIt()
        {
            using (Editor editor = new Editor())
            {
                // An empty path yields only an Error caption, leaving Find enabled and the edit
                // fields shut.
                editor.Get<System.Windows.Forms.TextBox>("textBox1").Text = "";
                editor.Find(1000, 20, 300, 15, 500, 12, 18);

                Xunit.Assert.Equal(new[] { "Error" }, editor.Captions);
                Xunit.Assert.Equal(new[] { true, false }, editor.Enabled("findBtn", "editHPNUD"));
            }
        }

        [Xunit.Fact]
        public void NoMatchLeavesDefaultsAndNoAddresses()
        {
            using (Editor editor = new Editor())
            {
                editor.PutMonster();
                // Strength 17 matches neither the monster's 15 nor the near miss's 16.
                editor.Find(1000, 20, 300, 17, 500, 12, 18);

                Xunit.Assert.Equal(new[] { "No match found" }, editor.Captions);
                Xunit.Assert.Equal(new decimal[] { 10, 0, 0 }, editor.Values("editHPNUD", "editDefNUD", "editGilNUD"));
                Xunit.Assert.Equal("0", editor.Get<System.Windows.Forms.TextBox>("addressHPTxtBox").Text);
                Xunit.Assert.Equal("0", editor.Get<System.Windows.Forms.TextBox>("addressGilTxtBox").Text);
                Xunit.Assert.Equal(new[] { true, false, true }, editor.Enabled("findBtn", "editHPNUD", "hpNUD"));
            }
        }

        [Xunit.Fact]
        public void NoGilBlockAfterTheMatchLoadsPageOneOnly()
        {
            using (Editor editor = new Editor())
            {
                editor.PutMonster();
                // Gil 501, bytes F5 01, sits in no Gil/AP block, so only page 1 loads and the Gil
                // address stays 0.
                editor.Find(1000, 20, 300, 15, 501, 12, 18);

                Xunit.Assert.Equal(new[] { "Important!", "Found a match" }, editor.Captions);
                Xunit.Assert.Equal(new decimal[] { 1000, 7, 0 }, editor.Values("editHPNUD", "editDefNUD", "editGilNUD"));
                Xunit.Assert.Equal("0", editor.Get<System.Windows.Forms.TextBox>("addressGilTxtBox").Text);
                Xunit.Assert.Equal(new[] { true, false }, editor.Enabled("editHPNUD", "editGilNUD"));
            }
        }

        [Xunit.Fact]
        public void DefaultStatsAndZeroGilAndApWarnButStillFindPageOne()
        {
            using (Editor editor = new Editor())
            {
                // Find is clicked with untouched inputs, so the hidden bytes come only from the
                // constructor's fill from the start values.
                editor.PutStartValueMonster();
                editor.Get<System.Windows.Forms.Button>("findBtn").PerformClick();

                Xunit.Assert.Equal(new[] { "Important!", "Important!", "Found a match" }, editor.Captions);
                Xunit.Assert.Equal(5, editor.Values("editDefNUD")[0]);
                // Region + 0x3000 is 0x37AA3000.
                Xunit.Assert.Equal("37AA3000", editor.Get<System.Windows.Forms.TextBox>("addressHPTxtBox").Text);
                Xunit.Assert.Equal("0", editor.Get<System.Windows.Forms.TextBox>("addressGilTxtBox").Text);
                Xunit.Assert.Equal(new[] { true, false }, editor.Enabled("editHPNUD", "editGilNUD"));
            }
        }
    }
}
