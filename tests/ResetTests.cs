/*
 * Checks that Reset reopens the search after a match and that Info shows its help box, each on a
 * fresh Editor.
 */
namespace FFX_Enemy_Boss_Tool__PS2_.Tests
{
    public class ResetTests
    {
        [Xunit.Fact]
        public void ResetLetsASecondMonsterBeFound()
        {
            using (Editor editor = new Editor())
            {
                editor.PutMonster();
                editor.PutStartValueMonster();
                editor.Find(1000, 20, 300, 15, 500, 12, 18);
                // The first search matches the monster at 0x37AA1000; Reset must then unlock the
                // search side and disable Reset and Write again.
                editor.Get<System.Windows.Forms.Button>("resetBtn").PerformClick();

                Xunit.Assert.Equal(new[] { true, true, true, false, false }, editor.Enabled("findBtn", "hpNUD", "apOverkillNUD", "resetBtn", "writeBtn"));
                editor.Find(10, 0, 10, 1, 0, 0, 0);
                // Captions accumulate across both searches.
                Xunit.Assert.Equal(new[] { "Found a match", "Important!", "Important!", "Found a match" }, editor.Captions);
                // The start-value monster at Region + 0x3000 loads with Gil 0, not the 500 the
                // first search loaded.
                Xunit.Assert.Equal(new decimal[] { 10, 5, 0 }, editor.Values("editHPNUD", "editDefNUD", "editGilNUD"));
                Xunit.Assert.Equal("37AA3000", editor.Get<System.Windows.Forms.TextBox>("addressHPTxtBox").Text);
            }
        }

        [Xunit.Fact]
        public void InfoShowsTheStatEntryHelp()
        {
            using (Editor editor = new Editor())
            {
                editor.Get<System.Windows.Forms.Button>("infoBtn").PerformClick();

                Xunit.Assert.Equal(new[] { "Info for entering monster stats" }, editor.Captions);
            }
        }
    }
}
