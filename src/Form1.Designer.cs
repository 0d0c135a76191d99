namespace FFX_Enemy_Boss_Tool__PS2_
{
    public partial class Form1
    {
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button openBtn;
        private System.Windows.Forms.OpenFileDialog ofd;
        private System.Windows.Forms.NumericUpDown hpNUD, mpNUD, overkillNUD, strengthNUD, gilNUD, apNUD, apOverkillNUD;
        private System.Windows.Forms.Button findBtn;
        private System.Windows.Forms.Button resetBtn;
        private System.Windows.Forms.Button writeBtn;
        private System.Windows.Forms.Button infoBtn;
        private System.Windows.Forms.TextBox addressHPTxtBox, addressGilTxtBox;
        private System.Windows.Forms.NumericUpDown hpByte1NUD, hpByte2NUD, hpByte3NUD, hpByte4NUD;
        private System.Windows.Forms.NumericUpDown mpByte1NUD, mpByte2NUD, mpByte3NUD, mpByte4NUD;
        private System.Windows.Forms.NumericUpDown overkillByte1NUD, overkillByte2NUD, overkillByte3NUD, overkillByte4NUD;
        private System.Windows.Forms.NumericUpDown strengthByte1NUD, gilByte1NUD, gilByte2NUD, apByte1NUD, apByte2NUD, apOverkillByte1NUD, apOverkillByte2NUD;
        private System.Windows.Forms.NumericUpDown editHPNUD, editMPNUD, editOverkillNUD, editStrengthNUD, editDefNUD, editMagicNUD, editMagDefNUD, editAgilityNUD, editLuckNUD, editEvadeNUD, editAccuracyNUD;
        private System.Windows.Forms.NumericUpDown resistDeath1NUD, resistZombie2NUD, resistPetrify3NUD, resistPoison4NUD, resistPoison4DamageNUD, resistPowerBreak5NUD, resistMagicBreak6NUD;
        private System.Windows.Forms.NumericUpDown resistArmorBreak7NUD, resistMentalBreak8NUD, resistProvoke9NUD, resistSleep10NUD, resistSilence11NUD, resistBlind12NUD, resistSlow13NUD;
        private System.Windows.Forms.NumericUpDown absorb1NUD, null2NUD, resist3NUD, weak4NUD;
        private System.Windows.Forms.ComboBox fireCombo, iceCombo, lightningCombo, waterCombo, holyCombo;
        private System.Windows.Forms.NumericUpDown editGilNUD, editAPNoOverkillNUD, editAPOverkillNUD;
        private System.Windows.Forms.NumericUpDown itemCommonNoOverkillNUD, itemCommonNoOverkillAmtNUD, itemCommonOverkillNUD, itemCommonOverkillAmtNUD;
        private System.Windows.Forms.NumericUpDown itemRareNoOverkillNUD, itemRareNoOverkillAmtNUD, itemRareOverkillNUD, itemRareOverkillAmtNUD;
        private System.Windows.Forms.NumericUpDown stealCommonNUD, stealCommonAmtNUD, stealRareNUD, stealRareAmtNUD, bribeNUD, bribeAmtNUD;

        public Form1()
        {
            InitializeComponent();
            // The hidden byte controls hold the search inputs' bytes from the first moment.
            searchNUD_ValueChanged(this, System.EventArgs.Empty);
        }

        private void InitializeComponent()
        {
            // Hidden: the 19 byte controls that findBtn_Click builds its patterns from, and the
            // two addresses it keeps for later writes.
            hpByte1NUD = Nud("hpByte1NUD", 0, 255);
            hpByte2NUD = Nud("hpByte2NUD", 0, 255);
            hpByte3NUD = Nud("hpByte3NUD", 0, 255);
            hpByte4NUD = Nud("hpByte4NUD", 0, 255);
            mpByte1NUD = Nud("mpByte1NUD", 0, 255);
            mpByte2NUD = Nud("mpByte2NUD", 0, 255);
            mpByte3NUD = Nud("mpByte3NUD", 0, 255);
            mpByte4NUD = Nud("mpByte4NUD", 0, 255);
            overkillByte1NUD = Nud("overkillByte1NUD", 0, 255);
            overkillByte2NUD = Nud("overkillByte2NUD", 0, 255);
            overkillByte3NUD = Nud("overkillByte3NUD", 0, 255);
            overkillByte4NUD = Nud("overkillByte4NUD", 0, 255);
            strengthByte1NUD = Nud("strengthByte1NUD", 0, 255);
            gilByte1NUD = Nud("gilByte1NUD", 0, 255);
            gilByte2NUD = Nud("gilByte2NUD", 0, 255);
            apByte1NUD = Nud("apByte1NUD", 0, 255);
            apByte2NUD = Nud("apByte2NUD", 0, 255);
            apOverkillByte1NUD = Nud("apOverkillByte1NUD", 0, 255);
            apOverkillByte2NUD = Nud("apOverkillByte2NUD", 0, 255);
            addressHPTxtBox = new System.Windows.Forms.TextBox() { Name = "addressHPTxtBox", Text = "0" };
            addressGilTxtBox = new System.Windows.Forms.TextBox() { Name = "addressGilTxtBox", Text = "0" };
            Controls.AddRange(new System.Windows.Forms.Control[] { hpByte1NUD, hpByte2NUD, hpByte3NUD, hpByte4NUD, mpByte1NUD, mpByte2NUD, mpByte3NUD, mpByte4NUD, overkillByte1NUD, overkillByte2NUD, overkillByte3NUD, overkillByte4NUD, strengthByte1NUD, gilByte1NUD, gilByte2NUD, apByte1NUD, apByte2NUD, apOverkillByte1NUD, apOverkillByte2NUD, addressHPTxtBox, addressGilTxtBox });
            // So far the form holds only the hidden controls.
            foreach (System.Windows.Forms.Control hidden in Controls)
            {
                hidden.Visible = false;
            }

            // The image path
            ofd = new System.Windows.Forms.OpenFileDialog();
            ofd.Filter = "ISO files (*.iso)|*.iso|All files (*.*)|*.*";
            textBox1 = Labelled(this, 0, "ISO file", new System.Windows.Forms.TextBox() { Name = "textBox1" });
            textBox1.Width = 800;
            openBtn = new System.Windows.Forms.Button() { Name = "openBtn", Text = "Open ISO...", Location = new System.Drawing.Point(1000, 18), Size = new System.Drawing.Size(120, 24) };
            openBtn.Click += new System.EventHandler(openBtn_Click);
            Controls.Add(openBtn);

            // The seven stats to search for, and the buttons
            System.Windows.Forms.GroupBox searchGroup = new System.Windows.Forms.GroupBox() { Text = "Monster stats to search for", Location = new System.Drawing.Point(10, 50), Size = new System.Drawing.Size(300, 430) };
            Controls.Add(searchGroup);
            hpNUD = Labelled(searchGroup, 0, "HP", Nud("hpNUD", 10, 4294967295m));
            mpNUD = Labelled(searchGroup, 1, "MP", Nud("mpNUD", 0, 4294967295m));
            overkillNUD = Labelled(searchGroup, 2, "Overkill", Nud("overkillNUD", 10, 4294967295m));
            strengthNUD = Labelled(searchGroup, 3, "Strength", Nud("strengthNUD", 1, 255));
            gilNUD = Labelled(searchGroup, 4, "Gil won", Nud("gilNUD", 0, 65535));
            apNUD = Labelled(searchGroup, 5, "AP won", Nud("apNUD", 0, 65535));
            apOverkillNUD = Labelled(searchGroup, 6, "AP won w/Overkill", Nud("apOverkillNUD", 0, 65535));
            foreach (System.Windows.Forms.NumericUpDown search in new System.Windows.Forms.NumericUpDown[] { hpNUD, mpNUD, overkillNUD, strengthNUD, gilNUD, apNUD, apOverkillNUD })
            {
                search.ValueChanged += new System.EventHandler(searchNUD_ValueChanged);
            }
            findBtn = new System.Windows.Forms.Button() { Name = "findBtn", Text = "Find monster", Location = new System.Drawing.Point(10, 240), Size = new System.Drawing.Size(280, 28) };
            findBtn.Click += new System.EventHandler(findBtn_Click);
            resetBtn = new System.Windows.Forms.Button() { Name = "resetBtn", Text = "Reset (search another monster)", Location = new System.Drawing.Point(10, 275), Size = new System.Drawing.Size(280, 28), Enabled = false };
            resetBtn.Click += new System.EventHandler(resetBtn_Click);
            writeBtn = new System.Windows.Forms.Button() { Name = "writeBtn", Text = "Write changes to ISO", Location = new System.Drawing.Point(10, 310), Size = new System.Drawing.Size(280, 28), Enabled = false };
            writeBtn.Click += new System.EventHandler(writeBtn_Click);
            infoBtn = new System.Windows.Forms.Button() { Name = "infoBtn", Text = "Info for entering monster stats", Location = new System.Drawing.Point(10, 345), Size = new System.Drawing.Size(280, 28) };
            infoBtn.Click += new System.EventHandler(infoBtn_Click);
            searchGroup.Controls.AddRange(new System.Windows.Forms.Control[] { findBtn, resetBtn, writeBtn, infoBtn });

            // Page 1: stats, status and elemental
            System.Windows.Forms.TabControl tabControl1 = new System.Windows.Forms.TabControl() { Location = new System.Drawing.Point(320, 56), Size = new System.Drawing.Size(910, 424) };
            System.Windows.Forms.TabPage page1 = new System.Windows.Forms.TabPage("Page 1: stats, status, elemental");
            System.Windows.Forms.TabPage page2 = new System.Windows.Forms.TabPage("Page 2: Gil, AP, items, steal, bribe");
            tabControl1.TabPages.AddRange(new System.Windows.Forms.TabPage[] { page1, page2 });
            Controls.Add(tabControl1);
            editHPNUD = Labelled(page1, 0, "HP", Nud("editHPNUD", 10, 4294967295m));
            editMPNUD = Labelled(page1, 1, "MP", Nud("editMPNUD", 0, 4294967295m));
            editOverkillNUD = Labelled(page1, 2, "Overkill", Nud("editOverkillNUD", 10, 4294967295m));
            editStrengthNUD = Labelled(page1, 3, "Strength", Nud("editStrengthNUD", 1, 255));
            editDefNUD = Labelled(page1, 4, "Defense", Nud("editDefNUD", 0, 255));
            editMagicNUD = Labelled(page1, 5, "Magic", Nud("editMagicNUD", 0, 255));
            editMagDefNUD = Labelled(page1, 6, "Magic defense", Nud("editMagDefNUD", 0, 255));
            editAgilityNUD = Labelled(page1, 7, "Agility", Nud("editAgilityNUD", 0, 255));
            editLuckNUD = Labelled(page1, 8, "Luck", Nud("editLuckNUD", 0, 255));
            editEvadeNUD = Labelled(page1, 9, "Evasion", Nud("editEvadeNUD", 0, 255));
            editAccuracyNUD = Labelled(page1, 10, "Accuracy", Nud("editAccuracyNUD", 0, 255));
            resistDeath1NUD = Labelled(page1, 12, "Death resist", Nud("resistDeath1NUD", 0, 255));
            resistZombie2NUD = Labelled(page1, 13, "Zombie resist", Nud("resistZombie2NUD", 0, 255));
            resistPetrify3NUD = Labelled(page1, 14, "Petrify resist", Nud("resistPetrify3NUD", 0, 255));
            resistPoison4NUD = Labelled(page1, 15, "Poison resist", Nud("resistPoison4NUD", 0, 255));
            resistPoison4DamageNUD = Labelled(page1, 16, "Poison damage", Nud("resistPoison4DamageNUD", 0, 255));
            resistPowerBreak5NUD = Labelled(page1, 17, "Power Break resist", Nud("resistPowerBreak5NUD", 0, 255));
            resistMagicBreak6NUD = Labelled(page1, 18, "Magic Break resist", Nud("resistMagicBreak6NUD", 0, 255));
            resistArmorBreak7NUD = Labelled(page1, 19, "Armor Break resist", Nud("resistArmorBreak7NUD", 0, 255));
            resistMentalBreak8NUD = Labelled(page1, 20, "Mental Break resist", Nud("resistMentalBreak8NUD", 0, 255));
            resistProvoke9NUD = Labelled(page1, 21, "Provoke resist", Nud("resistProvoke9NUD", 0, 255));
            resistSleep10NUD = Labelled(page1, 22, "Sleep resist", Nud("resistSleep10NUD", 0, 255));
            resistSilence11NUD = Labelled(page1, 23, "Silence resist", Nud("resistSilence11NUD", 0, 255));
            resistBlind12NUD = Labelled(page1, 24, "Blind resist", Nud("resistBlind12NUD", 0, 255));
            resistSlow13NUD = Labelled(page1, 25, "Slow resist", Nud("resistSlow13NUD", 0, 255));
            absorb1NUD = Labelled(page1, 26, "Absorbs (element bits)", Nud("absorb1NUD", 0, 255));
            null2NUD = Labelled(page1, 27, "Immune (element bits)", Nud("null2NUD", 0, 255));
            resist3NUD = Labelled(page1, 28, "Resists (element bits)", Nud("resist3NUD", 0, 255));
            weak4NUD = Labelled(page1, 29, "Weak (element bits)", Nud("weak4NUD", 0, 255));
            fireCombo = Labelled(page1, 30, "Fire damage", new System.Windows.Forms.ComboBox() { Name = "fireCombo" });
            iceCombo = Labelled(page1, 31, "Ice damage", new System.Windows.Forms.ComboBox() { Name = "iceCombo" });
            lightningCombo = Labelled(page1, 32, "Lightning damage", new System.Windows.Forms.ComboBox() { Name = "lightningCombo" });
            waterCombo = Labelled(page1, 33, "Water damage", new System.Windows.Forms.ComboBox() { Name = "waterCombo" });
            holyCombo = Labelled(page1, 34, "Holy damage", new System.Windows.Forms.ComboBox() { Name = "holyCombo" });
            foreach (System.Windows.Forms.ComboBox element in new System.Windows.Forms.ComboBox[] { fireCombo, iceCombo, lightningCombo, waterCombo, holyCombo })
            {
                element.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                element.Items.AddRange(new object[] { "Absorb", "0%", "50%", "100%", "150%" });
                element.SelectedItem = "100%";
                element.SelectedIndexChanged += new System.EventHandler(elementCombo_SelectedIndexChanged);
            }

            // Page 2: Gil, AP, items, steal and bribe
            editGilNUD = Labelled(page2, 0, "Gil won", Nud("editGilNUD", 0, 65535));
            editAPNoOverkillNUD = Labelled(page2, 1, "AP won", Nud("editAPNoOverkillNUD", 0, 65535));
            editAPOverkillNUD = Labelled(page2, 2, "AP won w/Overkill", Nud("editAPOverkillNUD", 0, 65535));
            itemCommonNoOverkillNUD = Labelled(page2, 3, "Common drop", Nud("itemCommonNoOverkillNUD", 0, 255));
            itemCommonNoOverkillAmtNUD = Labelled(page2, 4, "Common drop amount", Nud("itemCommonNoOverkillAmtNUD", 0, 255));
            itemRareNoOverkillNUD = Labelled(page2, 5, "Rare drop", Nud("itemRareNoOverkillNUD", 0, 255));
            itemRareNoOverkillAmtNUD = Labelled(page2, 6, "Rare drop amount", Nud("itemRareNoOverkillAmtNUD", 0, 255));
            itemCommonOverkillNUD = Labelled(page2, 7, "Common drop w/Overkill", Nud("itemCommonOverkillNUD", 0, 255));
            itemCommonOverkillAmtNUD = Labelled(page2, 8, "Common amount w/Overkill", Nud("itemCommonOverkillAmtNUD", 0, 255));
            itemRareOverkillNUD = Labelled(page2, 9, "Rare drop w/Overkill", Nud("itemRareOverkillNUD", 0, 255));
            itemRareOverkillAmtNUD = Labelled(page2, 10, "Rare amount w/Overkill", Nud("itemRareOverkillAmtNUD", 0, 255));
            stealCommonNUD = Labelled(page2, 12, "Steal common", Nud("stealCommonNUD", 0, 255));
            stealCommonAmtNUD = Labelled(page2, 13, "Steal common amount", Nud("stealCommonAmtNUD", 0, 255));
            stealRareNUD = Labelled(page2, 14, "Steal rare", Nud("stealRareNUD", 0, 255));
            stealRareAmtNUD = Labelled(page2, 15, "Steal rare amount", Nud("stealRareAmtNUD", 0, 255));
            bribeNUD = Labelled(page2, 16, "Bribe item", Nud("bribeNUD", 0, 255));
            bribeAmtNUD = Labelled(page2, 17, "Bribe amount", Nud("bribeAmtNUD", 0, 255));

            // Every edit field waits for findBtn_Click to enable it on a match.
            foreach (System.Windows.Forms.TabPage page in tabControl1.TabPages)
            {
                foreach (System.Windows.Forms.Control field in page.Controls)
                {
                    field.Enabled = field is System.Windows.Forms.Label;
                }
            }

            Text = "Monster editor (PS2 ISO)";
            ClientSize = new System.Drawing.Size(1240, 490);
        }

        // A NumericUpDown named name, from minimum (its start value) to maximum.
        private static System.Windows.Forms.NumericUpDown Nud(string name, decimal minimum, decimal maximum)
        {
            System.Windows.Forms.NumericUpDown nud = new System.Windows.Forms.NumericUpDown() { Name = name };
            nud.Maximum = maximum;
            nud.Minimum = minimum;
            nud.Value = minimum;
            return nud;
        }

        // Adds control to parent with a label before it, in a grid of 12 rows a column.
        private static T Labelled<T>(System.Windows.Forms.Control parent, int index, string text, T control) where T : System.Windows.Forms.Control
        {
            int x = 10 + (index / 12) * 300;
            int y = 20 + (index % 12) * 30;
            parent.Controls.Add(new System.Windows.Forms.Label() { Text = text, Location = new System.Drawing.Point(x, y + 3), Size = new System.Drawing.Size(175, 20) });
            control.Location = new System.Drawing.Point(x + 180, y);
            control.Width = 100;
            parent.Controls.Add(control);
            return control;
        }
    }
}
