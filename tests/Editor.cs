[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace FFX_Enemy_Boss_Tool__PS2_.Tests
{
    // The real Form1, shown, on a sparse synthetic image in a temp folder. A timer closes each
    // message box and records its caption.
    public sealed class Editor : System.IDisposable
    {
        // Where findBtn_Click's scan starts
        public const long Region = 933888000;
        public readonly string Image = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName() + ".iso");
        public readonly Form1 Form = new Form1();
        public readonly System.Collections.Generic.List<string> Captions = new System.Collections.Generic.List<string>();
        private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer() { Interval = 50 };

        public Editor()
        {
            Put(Region + 60000000, 0);
            closer.Tick += delegate
            {
                foreach (System.Windows.Forms.Form box in new System.Collections.Generic.List<System.Windows.Forms.Form>(System.Linq.Enumerable.OfType<System.Windows.Forms.Form>(System.Windows.Forms.Application.OpenForms)))
                {
                    if (box != Form)
                    {
                        Captions.Add(box.Text);
                        box.Close();
                    }
                }
            };
            closer.Start();
            Form.Show();
            Get<System.Windows.Forms.TextBox>("textBox1").Text = Image;
        }

        // The monster this image holds: HP 1000, MP 20, Overkill 300, Strength 15, Gil 500, AP 12,
        // AP with overkill 18. Its HP block and its Gil/AP block are at Monster and GilBlock.
        public const long Monster = Region + 0x1000, GilBlock = Monster + 0x100;

        public void PutMonster()
        {
            byte[] stats = { 0xE8, 0x03, 0, 0, 20, 0, 0, 0, 0x2C, 0x01, 0, 0, 15, 7, 0, 0, 0, 0, 0, 9 };
            // A near miss: all but Strength, before the monster
            Put(Region + 1000, stats);
            Put(Region + 1012, 16);
            Put(Monster, stats);
            // Poison damage, the four elemental bytes, Death
            Put(Monster + 22, 25, 1, 2, 4, 8, 100);
            Put(Monster + 51, 30);
            byte[] gilAp = { 0xF4, 0x01, 12, 0, 18, 0 };
            // A Gil/AP block before the monster, with another item, is not its own.
            Put(Region + 2000, gilAp);
            Put(Region + 2012, 99);
            Put(GilBlock, gilAp);
            Put(GilBlock + 12, 42);
            Put(GilBlock + 44, 3);
        }

        // A second monster, at Region + 0x3000, of the search inputs' start values: HP 10, MP 0,
        // Overkill 10, Strength 1, and Defense 5. It has no Gil/AP block.
        public void PutStartValueMonster()
        {
            Put(Region + 0x3000, 10, 0, 0, 0, 0, 0, 0, 0, 10, 0, 0, 0, 1, 5);
        }

        public void Put(long position, params byte[] bytes)
        {
            using (System.IO.FileStream file = new System.IO.FileStream(Image, System.IO.FileMode.OpenOrCreate))
            {
                file.Position = position;
                file.Write(bytes, 0, bytes.Length);
            }
        }

        public byte[] Read(long position, int count)
        {
            byte[] bytes = new byte[count];
            using (System.IO.FileStream file = System.IO.File.OpenRead(Image))
            {
                file.Position = position;
                file.Read(bytes, 0, count);
            }
            return bytes;
        }

        public T Get<T>(string name) where T : System.Windows.Forms.Control
        {
            return (T)Form.Controls.Find(name, true)[0];
        }

        public decimal[] Values(params string[] names)
        {
            return System.Array.ConvertAll(names, name => Get<System.Windows.Forms.NumericUpDown>(name).Value);
        }

        public bool[] Enabled(params string[] names)
        {
            return System.Array.ConvertAll(names, name => Get<System.Windows.Forms.Control>(name).Enabled);
        }

        // Enters the seven search stats and clicks Find.
        public void Find(decimal hp, decimal mp, decimal overkill, decimal strength, decimal gil, decimal ap, decimal apOverkill)
        {
            Get<System.Windows.Forms.NumericUpDown>("hpNUD").Value = hp;
            Get<System.Windows.Forms.NumericUpDown>("mpNUD").Value = mp;
            Get<System.Windows.Forms.NumericUpDown>("overkillNUD").Value = overkill;
            Get<System.Windows.Forms.NumericUpDown>("strengthNUD").Value = strength;
            Get<System.Windows.Forms.NumericUpDown>("gilNUD").Value = gil;
            Get<System.Windows.Forms.NumericUpDown>("apNUD").Value = ap;
            Get<System.Windows.Forms.NumericUpDown>("apOverkillNUD").Value = apOverkill;
            Get<System.Windows.Forms.Button>("findBtn").PerformClick();
        }

        public void Dispose()
        {
            closer.Dispose();
            Form.Dispose();
            System.IO.File.Delete(Image);
        }
    }
}
