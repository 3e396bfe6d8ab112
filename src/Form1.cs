/*
 * Builds a pattern onto a base texture through a colour mask, then shows and exports the result.
 * Folder pickers fill three list boxes, and each has a parallel path list. Selecting an entry
 * loads the base into pictureBox1, the mask into pictureBox3, or a pattern into one of four
 * pattern boxes; DDS files go through one shared ddsPanel1. Generate reads all of these images and
 * writes pictureBox2. It also sets HasPattern2 to HasPattern4, which the export and icon save
 * handlers later use to build file names. SwatchChanged keeps a 32 by 32 icon of one chosen
 * pattern in step with the pattern boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Imaging;

namespace CasterV2
{
    public class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Default name for the base. Export and icon file names start with it until UpdateBase
        /// replaces it with the loaded file's name without its extension.
        /// </summary>
        public string BaseName = "无题";
        /// <summary>
        /// Slot names that go into export file names. Each is set to the loaded file's name, or to
        /// Color.Name when a solid colour is picked.
        /// </summary>
        public string Pattern1Name = "默认";
        public string Pattern2Name = "默认";
        public string Pattern3Name = "默认";
        public string Pattern4Name = "默认";
        /// <summary>
        /// BaseDir, MaskDir and PatternDir hold the folder of the last file loaded into that kind
        /// of slot. The click handlers use them as the open dialog's starting folder once they are
        /// non-null.
        /// </summary>
        string BaseDir, MaskDir, PatternDir, SaveDir;

        /// <summary>
        /// Runs parallel to list_patternid: entry n of one belongs with entry n of the other. Index
        /// 0 in both is the "固定" entry, which asks for a solid colour instead of a file.
        /// </summary>
        List<string> FilePaths = new List<string>();
        /// <summary>
        /// Runs parallel to list_mask. Index 0 is the "无" entry, which
        /// list_mask_SelectedIndexChanged turns into an all-white mask.
        /// </summary>
        List<string> FilePathsMask = new List<string>();
        /// <summary>
        /// Runs parallel to list_base and holds only the files that passed ContentFilter when the
        /// list was built.
        /// </summary>
        List<string> FilePathsBase = new List<string>();

        /// <summary>
        /// Case-insensitive substring test on base file names. UpdateBaseDirectory keeps every file
        /// while the filter is empty. For example, "top" keeps "ymTop_01.dds".
        /// </summary>
        public string ContentFilter = "";

        /// <summary>
        /// Set by Generate when any mask pixel chose pattern 2, 3 or 4. The export and icon save
        /// names then include those slot names, so the names reflect the most recent Generate.
        /// </summary>
        public bool HasPattern2;
        public bool HasPattern3;
        public bool HasPattern4;
        public string IconOverlayPath;

        /// <summary>
        /// One panel is shared by every DDS load and save. It is created on first use, so each DDS
        /// load replaces what the panel held before.
        /// </summary>
        public System.Windows.Forms.DDSPanel ddsPanel1;

        /// <summary>
        /// Starts the folder dialog at the saved base folder if that folder still exists. On OK it
        /// stores and saves the new folder, then rebuilds the base list.
        /// </summary>
        private void button_basedir_Click(object sender, EventArgs e)
        {
            if (Directory.Exists(CasterV2.Properties.Settings.Default.BaseFolder))
            {
                folderBrowserDialog1.SelectedPath = CasterV2.Properties.Settings.Default.BaseFolder;
            }

            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                CasterV2.Properties.Settings.Default.BaseFolder = folderBrowserDialog1.SelectedPath;
                CasterV2.Properties.Settings.Default.Save();

                UpdateBaseDirectory();
            }
        }

        /// <summary>
        /// All four flags start true and are never changed here. loadDDS copies them onto ddsPanel1
        /// after every load.
        /// </summary>
        private static bool channel1 = true;  
        private static bool channel2 = true;  
        private static bool channel3 = true;  
        private static bool channel4 = true;  

        /// <summary>
        /// Opens the file read-only and creates ddsPanel1 if needed, then hands it the stream. The
        /// channel flags are applied after the stream is closed. It returns true whenever no
        /// exception is thrown; a missing file throws from the FileStream constructor.
        /// </summary>
        public bool loadDDS(string filename)
        {
            using (System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Open,
                                                                      System.IO.FileAccess.Read))
            {
                if (ddsPanel1 == null)
                {
                    ddsPanel1 = new System.Windows.Forms.DDSPanel();
                }

                ddsPanel1.DDSLoad(fs, true);

                fs.Close();
            }

            ddsPanel1.Channel1 = channel1;
            ddsPanel1.Channel2 = channel2;
            ddsPanel1.Channel3 = channel3;
            ddsPanel1.Channel4 = channel4;

            return true;
        }
        
        /// <summary>
        /// Besides the base preview, pictureBox2 also gets the new image, so the output box shows
        /// the plain base until Generate runs again.
        /// </summary>
        public void UpdateBase(string FileName)
        {
            BaseName = Path.GetFileNameWithoutExtension(FileName);

            // A ".dds" name in any case goes through DDSPanel. Every other name goes to
            // PictureBox.Load.
            if (Path.GetExtension(FileName).ToLower() == ".dds")
            {
                loadDDS(FileName);
                pictureBox1.Image = ddsPanel1.Image;
                pictureBox2.Image = ddsPanel1.Image;
            }
            else
            {
                // Opens the file normally.
                pictureBox1.Load(FileName);
                pictureBox2.Load(FileName);
            }
            BaseDir = Path.GetDirectoryName(FileName);
        }

        /// <summary>
        /// Loads a mask into pictureBox3. Generate reads this mask at the same coordinates as the
        /// base, so it needs to be at least as large as the base; GetPixel outside a bitmap throws.
        /// </summary>
        public void UpdateMask(string FileName)
        {
            if (Path.GetExtension(FileName).ToLower() == ".dds")
            {
                loadDDS(FileName);
                pictureBox3.Image = ddsPanel1.Image;
            }
            else
            {
                // Opens the file normally.
                pictureBox3.Load(FileName);
            }
            MaskDir = Path.GetDirectoryName(FileName);
        }

        /// <summary>
        /// Picks one of three paths. A .dds file is decoded through ddsPanel1. Any other path
        /// except "固定" is loaded with PictureBox.Load. "固定" opens the colour dialog, but only
        /// outside random mode. Pattern1Name changes only on the path that actually changed the
        /// image.
        /// </summary>
        public void UpdatePattern1(string FileName)
        {
            if (Path.GetExtension(FileName).ToLower() == ".dds")
            {
                loadDDS(FileName);
                pattern1box.Image = ddsPanel1.Image;
                Pattern1Name = Path.GetFileNameWithoutExtension(FileName);
            }
            else if (FileName != "固定")
            {
                pattern1box.Load(FileName);
                Pattern1Name = Path.GetFileNameWithoutExtension(FileName);
            }
            else if (!IsRandom && colorDialog1.ShowDialog() == DialogResult.OK)
            {
                SetPattern1Solid(colorDialog1.Color);
                Pattern1Name = colorDialog1.Color.Name;
            }
            PatternDir = Path.GetDirectoryName(FileName);
        }

        /// <summary>
        /// Same three paths as UpdatePattern1, except that a failed non-DDS load is caught here.
        /// The slot image and Pattern2Name then stay as they were, while slots 1, 3 and 4 let the
        /// PictureBox.Load exception reach the caller.
        /// </summary>
        public void UpdatePattern2(string FileName)
        {
            if (Path.GetExtension(FileName).ToLower() == ".dds")
            {
                loadDDS(FileName);
                pattern2box.Image = ddsPanel1.Image;
                Pattern2Name = Path.GetFileNameWithoutExtension(FileName);
            }
            else if (FileName != "固定")
            {
                try
                {
                    pattern2box.Load(FileName);
                    Pattern2Name = Path.GetFileNameWithoutExtension(FileName);
                }
                catch { }
            }
            else if (!IsRandom && colorDialog1.ShowDialog() == DialogResult.OK)
            {
                SetPattern2Solid(colorDialog1.Color);
                Pattern2Name = colorDialog1.Color.Name;
            }
            PatternDir = Path.GetDirectoryName(FileName);
        }

        /// <summary>
        /// Slot 3 version of UpdatePattern1, with the same three paths and the same random-mode
        /// rule for "固定".
        /// </summary>
        public void UpdatePattern3(string FileName)
        {
            if (Path.GetExtension(FileName).ToLower() == ".dds")
            {
                loadDDS(FileName);
                pattern3box.Image = ddsPanel1.Image;
                Pattern3Name = Path.GetFileNameWithoutExtension(FileName);
            }
            else if (FileName != "固定")
            {
                pattern3box.Load(FileName);
                Pattern3Name = Path.GetFileNameWithoutExtension(FileName);
            }
            else if (!IsRandom && colorDialog1.ShowDialog() == DialogResult.OK)
            {
                SetPattern3Solid(colorDialog1.Color);
                Pattern3Name = colorDialog1.Color.Name;
            }
            PatternDir = Path.GetDirectoryName(FileName);
        }

        /// <summary>
        /// Slot 4 version of UpdatePattern1, with the same three paths and the same random-mode
        /// rule for "固定".
        /// </summary>
        public void UpdatePattern4(string FileName)
        {
            if (Path.GetExtension(FileName).ToLower() == ".dds")
            {
                loadDDS(FileName);
                pattern4box.Image = ddsPanel1.Image;
                Pattern4Name = Path.GetFileNameWithoutExtension(FileName);
            }
            else if (FileName != "固定")
            {
                pattern4box.Load(FileName);
                Pattern4Name = Path.GetFileNameWithoutExtension(FileName);
            }
            else if (!IsRandom && colorDialog1.ShowDialog() == DialogResult.OK)
            {
                SetPattern4Solid(colorDialog1.Color);
                Pattern4Name = colorDialog1.Color.Name;
            }
            PatternDir = Path.GetDirectoryName(FileName);
        }

        /// <summary>
        /// The Image overloads replace a box's image directly, with no file, name or folder change.
        /// They are public so code holding this form can push edited images back.
        /// </summary>
        public void UpdatePictureBox1(Image NewImage)
        {
            pictureBox1.Image = NewImage;
        }

        public void UpdatePictureBox2(Image NewImage)
        {
            pictureBox2.Image = NewImage;
        }

        public void UpdatePattern1(Image NewImage)
        {
            pattern1box.Image = NewImage;
        }

        public void UpdatePattern2(Image NewImage)
        {
            pattern2box.Image = NewImage;
        }

        public void UpdatePattern3(Image NewImage)
        {
            pattern3box.Image = NewImage;
        }

        public void UpdatePattern4(Image NewImage)
        {
            pattern4box.Image = NewImage;
        }

        /// <summary>
        /// Left-click on the base preview opens a file dialog at BaseDir, if one is known, and
        /// loads the chosen file as the base.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (BaseDir != null)
            {
                openFileDialog1.InitialDirectory = BaseDir;
            }
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                UpdateBase(openFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Rebuilds list_patternid and FilePaths together so their indices stay aligned. The "固定"
        /// pair is always index 0, followed by every file in the patterns folder in the order
        /// Directory.GetFiles returns them. Nothing is filtered by extension.
        /// </summary>
        private void UpdatePatterns()
        {
            FilePaths.Clear();
            list_patternid.Items.Clear();
            list_patternid.Items.Add("(固定)");
            FilePaths.Add("固定");

            if (Directory.Exists(CasterV2.Properties.Settings.Default.PatternsFolder))
            {
                string[] files = Directory.GetFiles(CasterV2.Properties.Settings.Default.PatternsFolder);

                foreach (string file in files)
                {
                    list_patternid.Items.Add(Path.GetFileNameWithoutExtension(file));
                    FilePaths.Add(file);
                }
            }
        }

        /// <summary>
        /// Unlike the pattern and mask lists, this one has no fixed first entry. When the folder is
        /// missing, or when the filter matches nothing, the list is left empty.
        /// </summary>
        public void UpdateBaseDirectory()
        {
            FilePathsBase.Clear();
            list_base.Items.Clear();

            if (Directory.Exists(CasterV2.Properties.Settings.Default.BaseFolder))
            {
                string[] files = Directory.GetFiles(CasterV2.Properties.Settings.Default.BaseFolder);

                foreach (string file in files)
                {
                    if (ContentFilter == ""   ||   Path.GetFileNameWithoutExtension(file).ToLower().Contains(ContentFilter.ToLower()))
                    {
                        list_base.Items.Add(Path.GetFileNameWithoutExtension(file));
                        FilePathsBase.Add(file);
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds list_mask and FilePathsMask with the "无" pair at index 0, followed by every
        /// file in the mask folder.
        /// </summary>
        private void UpdateMasksDirectory()
        {
            FilePathsMask.Clear();
            list_mask.Items.Clear();
            list_mask.Items.Add("无");
            FilePathsMask.Add("无");

            if (Directory.Exists(CasterV2.Properties.Settings.Default.MaskFolder))
            {
                string[] files = Directory.GetFiles(CasterV2.Properties.Settings.Default.MaskFolder);

                foreach (string file in files)
                {
                    list_mask.Items.Add(Path.GetFileNameWithoutExtension(file));
                    FilePathsMask.Add(file);
                }
            }
        }

        /// <summary>
        /// Same flow as button_basedir_Click, but for the patterns folder. On OK it refreshes
        /// list_patternid.
        /// </summary>
        private void button_patdir_Click(object sender, EventArgs e)
        {
            if (Directory.Exists(CasterV2.Properties.Settings.Default.PatternsFolder))
            {
                folderBrowserDialog1.SelectedPath = CasterV2.Properties.Settings.Default.PatternsFolder;
            }
                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    CasterV2.Properties.Settings.Default.PatternsFolder = folderBrowserDialog1.SelectedPath;
                    CasterV2.Properties.Settings.Default.Save();

                    UpdatePatterns();
                }            
        }

        /// <summary>
        /// The three Links.Add calls mark character ranges in the label text by start and length,
        /// and attach the data that linkLabel1_LinkClicked opens. The order of the later steps
        /// matters. The solid defaults fill every image box before swatchChoice.SelectedIndex is
        /// set. That setting raises SwatchChanged, which scales pattern box images, so those images
        /// must already exist.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            linkLabel1.Links.Add(0, 22, "http://youtube.com/SampleUser");
            linkLabel1.Links.Add(25, 22, "http://twitter.com/SampleUser");
            linkLabel1.Links.Add(50, 16, "http://userblog.example");

            UpdateBaseDirectory();

            UpdatePatterns();

            UpdateMasksDirectory();

            folderBrowserDialog1.SelectedPath = CasterV2.Properties.Settings.Default.PatternsFolder;
            folderBrowserDialog2.SelectedPath = CasterV2.Properties.Settings.Default.MaskFolder;

            list_pattern.Items.Add("图案 1");
            list_pattern.Items.Add("图案 2");
            list_pattern.Items.Add("图案 3");
            list_pattern.Items.Add("图案 4");

            // Selecting the first item raises list_pattern_SelectedIndexChanged, which sets
            // PatternID to 1 and outlines slot 1 in red.
            int i = list_pattern.FindString("图案 1"); 
            if (i != -1)
            {
                // Highlight first item in ListBox.
                list_pattern.SetSelected(i, true);
            }

            // Defaults: a black 1024 by 1024 base, 100 by 100 solid white, red, green and blue
            // patterns, and a white 2048 by 2048 mask. With an all-white mask, Generate uses
            // pattern 1 for every pixel.
            SetBaseSolid(Color.Black);
            SetPattern1Solid(Color.White);
            SetPattern2Solid(Color.FromArgb(255, 0, 0));
            SetPattern3Solid(Color.FromArgb(0, 255, 0));
            SetPattern4Solid(Color.FromArgb(0, 0, 255));

            pictureBox2.Image = pictureBox1.Image;
            SetMaskSolid(Color.White);
            swatchChoice.SelectedIndex = 0;
        }

        /// <summary>
        /// Gives the base box a new 1024 by 1024 bitmap filled with one colour. The Graphics and
        /// brush are disposed, but the bitmap is kept as the box image.
        /// </summary>
        private void SetBaseSolid(Color color)
        {
            Bitmap bmp3 = new Bitmap(1024, 1024);
            using (Graphics g = Graphics.FromImage(bmp3))
            {
                using (SolidBrush br = new SolidBrush(color))
                {
                    g.FillRectangle(br, 0, 0, 1024, 1024);
                }
            }
            pictureBox1.Image = bmp3;
        }

        /// <summary>
        /// Each SetPatternNSolid fills a 100 by 100 bitmap. Generate tiles a pattern by pixel
        /// position, so a solid pattern of any size gives a flat colour.
        /// </summary>
        private void SetPattern1Solid(Color color)
        {
            Bitmap bmp3 = new Bitmap(100, 100);
            using (Graphics g = Graphics.FromImage(bmp3))
            {
                using (SolidBrush br = new SolidBrush(color))
                {
                    g.FillRectangle(br, 0, 0, 100, 100);
                }
            }
            pattern1box.Image = bmp3;
        }

        private void SetPattern2Solid(Color color)
        {
            Bitmap bmp3 = new Bitmap(100, 100);
            using (Graphics g = Graphics.FromImage(bmp3))
            {
                using (SolidBrush br = new SolidBrush(color))
                {
                    g.FillRectangle(br, 0, 0, 100, 100);
                }
            }
            pattern2box.Image = bmp3;
        }

        private void SetPattern3Solid(Color color)
        {
            Bitmap bmp3 = new Bitmap(100, 100);
            using (Graphics g = Graphics.FromImage(bmp3))
            {
                using (SolidBrush br = new SolidBrush(color))
                {
                    g.FillRectangle(br, 0, 0, 100, 100);
                }
            }
            pattern3box.Image = bmp3;
        }

        private void SetPattern4Solid(Color color)
        {
            Bitmap bmp3 = new Bitmap(100, 100);
            using (Graphics g = Graphics.FromImage(bmp3))
            {
                using (SolidBrush br = new SolidBrush(color))
                {
                    g.FillRectangle(br, 0, 0, 100, 100);
                }
            }
            pattern4box.Image = bmp3;
        }

        /// <summary>
        /// The 2048 square is larger than the default 1024 base, so Generate's mask reads at base
        /// coordinates stay inside the mask.
        /// </summary>
        private void SetMaskSolid(Color color)
        {
            Bitmap bmp3 = new Bitmap(2048, 2048);
            using (Graphics g = Graphics.FromImage(bmp3))
            {
                using (SolidBrush br = new SolidBrush(color))
                {
                    g.FillRectangle(br, 0, 0, 2048, 2048);
                }
            }
            pictureBox3.Image = bmp3;
        }

        /// <summary>
        /// Holds the slot, 1 to 4, that list selections and the pattern save button act on. Only
        /// list_pattern_SelectedIndexChanged changes it.
        /// </summary>
        byte PatternID = 1; // default to pattern 1

        /// <summary>
        /// Outside random mode, the chosen entry goes only to the slot named by PatternID. In both
        /// modes the icon is refreshed afterwards.
        /// </summary>
        private void list_patternid_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (list_patternid.SelectedIndex == -1) { return; }
            if (IsRandom == false)
            {
                if (PatternID == 1)
                {
                    UpdatePattern1(FilePaths[list_patternid.SelectedIndex]);
                }

                if (PatternID == 2)
                {
                    UpdatePattern2(FilePaths[list_patternid.SelectedIndex]);
                }

                if (PatternID == 3)
                {
                    UpdatePattern3(FilePaths[list_patternid.SelectedIndex]);
                }

                if (PatternID == 4)
                {
                    UpdatePattern4(FilePaths[list_patternid.SelectedIndex]);
                }
            }
            else
            {
                // In random mode the picked file goes to slot 1 and slots 2 to 4 get random
                // entries. The index runs 0 to Count - 1, so with 5 entries it is 0 to 4. Index 0
                // is the solid-colour entry, which changes nothing while IsRandom is set.
                UpdatePattern1(FilePaths[list_patternid.SelectedIndex]);
                Random rand = new Random();
                // Next(1, Count + 1) returns 1 to Count, and FilePaths[r-1] then covers every
                // entry. For example, with 5 entries r is 1 to 5 and the index is 0 to 4. Each
                // slot draws independently, so slots can repeat.
                int r = rand.Next(1, list_patternid.Items.Count + 1);
                UpdatePattern2(FilePaths[r-1]);
                r = rand.Next(1, list_patternid.Items.Count + 1);
                UpdatePattern3(FilePaths[r-1]);
                r = rand.Next(1, list_patternid.Items.Count + 1);
                UpdatePattern4(FilePaths[r-1]);
            }

            SwatchChanged();

        }

        /// <summary>
        /// Marks the active slot with a red background and the others with black, then sets
        /// PatternID. A null or unknown item matches no branch, and PatternID keeps its value.
        /// </summary>
        private void list_pattern_SelectedIndexChanged(object sender, EventArgs e)
        {
            string pat = list_pattern.SelectedItem as string;
            if (pat == "图案 1")
            {
                pattern1box.BackColor = Color.Red;
                pattern2box.BackColor = Color.Black;
                pattern3box.BackColor = Color.Black;
                pattern4box.BackColor = Color.Black;
                PatternID = 1;
            }

            if (pat == "图案 2")
            {
                pattern2box.BackColor = Color.Red;
                pattern1box.BackColor = Color.Black;
                pattern3box.BackColor = Color.Black;
                pattern4box.BackColor = Color.Black;
                PatternID = 2;
            }

            if (pat == "图案 3")
            {
                pattern3box.BackColor = Color.Red;
                pattern2box.BackColor = Color.Black;
                pattern1box.BackColor = Color.Black;
                pattern4box.BackColor = Color.Black;
                PatternID = 3;
            }

            if (pat == "图案 4")
            {
                pattern4box.BackColor = Color.Red;
                pattern2box.BackColor = Color.Black;
                pattern3box.BackColor = Color.Black;
                pattern1box.BackColor = Color.Black;
                PatternID = 4;
            }
        }

        /// <summary>
        /// LinkData holds the text given to Links.Add in Form1_Load. Process.Start opens it with
        /// the shell on other platforms.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Mono on Linux opens no web address through Process.Start(url); xdg-open does.
            if (Environment.OSVersion.Platform == PlatformID.Unix)
            {
                System.Diagnostics.Process.Start("xdg-open", e.Link.LinkData.ToString());
            }
            else
            {
                System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
            }
        }

        /// <summary>
        /// Left-click on the mask preview opens a file dialog at MaskDir, if one is known, and
        /// loads the file as the mask.
        /// </summary>
        private void pictureBox3_Click(object sender, EventArgs e)
        {
            if (MaskDir != null)
            {
                openFileDialog1.InitialDirectory = MaskDir;
            }
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                UpdateMask(openFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Uses folderBrowserDialog2, so the mask folder picker keeps its own last path apart from
        /// the pattern and base pickers. On OK it saves the folder and rebuilds the mask list.
        /// </summary>
        private void button_maskdir_Click(object sender, EventArgs e)
        {
            if (Directory.Exists(CasterV2.Properties.Settings.Default.MaskFolder))
            {
                folderBrowserDialog2.SelectedPath = CasterV2.Properties.Settings.Default.MaskFolder;
            }

            if (folderBrowserDialog2.ShowDialog() == DialogResult.OK)
            {
                CasterV2.Properties.Settings.Default.MaskFolder = folderBrowserDialog2.SelectedPath;
                CasterV2.Properties.Settings.Default.Save();

                UpdateMasksDirectory();
            }
        }

        /// <summary>
        /// Compares the stored path with the "无" marker, so a real file with that name would still
        /// load only if its full path differs.
        /// </summary>
        private void list_mask_SelectedIndexChanged(object sender, EventArgs e)
        {
                if (list_mask.SelectedIndex == -1) { return; }
                if (FilePathsMask[list_mask.SelectedIndex] != "无")
                {
                    UpdateMask(FilePathsMask[list_mask.SelectedIndex]);
                }
                else
                {                   
                    SetMaskSolid(Color.White);
                }
        }

        /// <summary>
        /// Reads the mouse button from the click args: a right-click picks a solid colour, and any
        /// other click opens a file. The icon is refreshed afterwards even when a dialog is
        /// cancelled.
        /// </summary>
        private void pattern1box_Click(object sender, EventArgs e)
        {
            // The as-cast gives null if the event args are not MouseEventArgs, and the next line
            // would then throw.
            MouseEventArgs me = e as MouseEventArgs;
            if (me.Button == MouseButtons.Right)
            {
                if (colorDialog1.ShowDialog() == DialogResult.OK)
                {
                    SetPattern1Solid(colorDialog1.Color);
                    Pattern1Name = colorDialog1.Color.Name;
                }
            }
            else
            {
                if (PatternDir != null)
                {
                    openFileDialog1.InitialDirectory = PatternDir;
                }
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    UpdatePattern1(openFileDialog1.FileName);
                }
            }
            SwatchChanged();

        }

        /// <summary>
        /// Slot 2 version of pattern1box_Click. A file load goes through UpdatePattern2, so its
        /// load errors are swallowed.
        /// </summary>
        private void pattern2box_Click(object sender, EventArgs e)
        {
            MouseEventArgs me = e as MouseEventArgs;
            if (me.Button == MouseButtons.Right)
            {
                if (colorDialog1.ShowDialog() == DialogResult.OK)
                {
                    SetPattern2Solid(colorDialog1.Color);
                    Pattern2Name = colorDialog1.Color.Name;
                }
            }
            else
            {
                if (PatternDir != null)
                {
                    openFileDialog1.InitialDirectory = PatternDir;
                }
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    UpdatePattern2(openFileDialog1.FileName);
                }
            }
            SwatchChanged();

        }

        /// <summary>
        /// Slot 3 version of pattern1box_Click.
        /// </summary>
        private void pattern3box_Click(object sender, EventArgs e)
        {
            MouseEventArgs me = e as MouseEventArgs;
            if (me.Button == MouseButtons.Right)
            {
                if (colorDialog1.ShowDialog() == DialogResult.OK)
                {
                    SetPattern3Solid(colorDialog1.Color);
                    Pattern3Name = colorDialog1.Color.Name;
                }
            }
            else
            {
                if (PatternDir != null)
                {
                    openFileDialog1.InitialDirectory = PatternDir;
                }
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    UpdatePattern3(openFileDialog1.FileName);
                }
            }
            SwatchChanged();

        }

        /// <summary>
        /// Slot 4 version of pattern1box_Click.
        /// </summary>
        private void pattern4box_Click(object sender, EventArgs e)
        {
            MouseEventArgs me = e as MouseEventArgs;
            if (me.Button == MouseButtons.Right)
            {
                if (colorDialog1.ShowDialog() == DialogResult.OK)
                {
                    SetPattern4Solid(colorDialog1.Color);
                    Pattern4Name = colorDialog1.Color.Name;
                }
            }
            else
            {
                if (PatternDir != null)
                {
                    openFileDialog1.InitialDirectory = PatternDir;
                }
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    UpdatePattern4(openFileDialog1.FileName);
                }
            }
            SwatchChanged();

        }

       /// <summary>
       /// One editor window is reused until it is disposed. Each opening handler recreates it only
       /// after it has been closed.
       /// </summary>
       ImageEditor imageEditor;

        /// <summary>
        /// Opens the editor with the active slot number, 1 to 4. The back-reference to this form is
        /// set only once per editor instance.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (imageEditor == null  || imageEditor.IsDisposed == true)
            {
                imageEditor = new ImageEditor();  
            }
            if (imageEditor.form1 == null)
            {
                imageEditor.form1 = this;
            }
            imageEditor.UpdateComboBoxValue(PatternID);
            imageEditor.Show();
        }

        /// <summary>
        /// Writes whatever ddsPanel1 last loaded to a new file, replacing any existing file.
        /// Callers load the bitmap into the panel first.
        /// </summary>
        public bool saveDDS(string filename)
        {
            using (System.IO.FileStream fs = new System.IO.FileStream(filename, System.IO.FileMode.Create,
                                                                      System.IO.FileAccess.Write))
            {
                ddsPanel1.DDSSave(fs);

                fs.Close();
            }

            return true;
        }
          
       
        /// <summary>
        /// Saves the base image. A path ending in .dds, in any case, goes through ddsPanel1. Every
        /// other extension, including one chosen under "All files", gets PNG bytes.
        /// </summary>
        private void button6_Click(object sender, EventArgs e)
        {
            Stream myStream;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = "DDS Files (*.dds)|*.dds" + "|PNG Files (*.png)|*.png" + "|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.FileName = BaseName;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // OpenFile already creates the file. For DDS the stream is closed unwritten, and
                // saveDDS then recreates the file at that path.
                if ((myStream = saveFileDialog1.OpenFile()) != null)
                {
                    // Code to write the stream goes here.
                    Bitmap b = new Bitmap(pictureBox1.Image);

                    if (Path.GetExtension(saveFileDialog1.FileName).ToLower() == ".dds")
                    {
                        if (ddsPanel1 == null)
                        {
                            ddsPanel1 = new System.Windows.Forms.DDSPanel();
                        }

                        ddsPanel1.DDSLoad(b, true);
                    }
                    else
                    {
                        b.Save(myStream, System.Drawing.Imaging.ImageFormat.Png);
                    }

                    // Closing the dialog's stream before saveDDS matters: OpenFile's stream is
                    // still open for writing, and a second write handle from saveDDS would fail to
                    // open against it.
                    myStream.Close();
                    if (Path.GetExtension(saveFileDialog1.FileName).ToLower() == ".dds")
                    {
                        saveDDS(saveFileDialog1.FileName);
                    }
                }
                SaveDir = Path.GetDirectoryName(saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Saves the active slot's pattern. The dialog starts in the patterns folder when it exists
        /// and suggests the slot's name, so a saved PNG appears in the next UpdatePatterns listing.
        /// </summary>
        private void button7_Click(object sender, EventArgs e)
        {
            Stream myStream;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = "PNG Files (*.png)|*.png|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;

            if (Directory.Exists(CasterV2.Properties.Settings.Default.PatternsFolder))
            {
                saveFileDialog1.InitialDirectory = CasterV2.Properties.Settings.Default.PatternsFolder;
            }

            if (PatternID == 1)
            {
                saveFileDialog1.FileName = Pattern1Name;
            }
            if (PatternID == 2)
            {
                saveFileDialog1.FileName = Pattern2Name;
            }
            if (PatternID == 3)
            {
                saveFileDialog1.FileName = Pattern3Name;
            }
            if (PatternID == 4)
            {
                saveFileDialog1.FileName = Pattern4Name;
            }

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if ((myStream = saveFileDialog1.OpenFile()) != null)
                {
                    // Code to write the stream goes here.
                    Bitmap b = null;
                    // PatternID is always 1 to 4, so exactly one branch fills b.
                    if (PatternID == 1) 
                    { 
                        b = new Bitmap(pattern1box.Image);
                    }
                    if (PatternID == 2)
                    {
                        b = new Bitmap(pattern2box.Image);
                    }
                    if (PatternID == 3)
                    {
                        b = new Bitmap(pattern3box.Image);
                    }
                    if (PatternID == 4)
                    {
                        b = new Bitmap(pattern4box.Image);
                    }

                    if (Path.GetExtension(saveFileDialog1.FileName).ToLower() == ".dds")
                    {
                        if (ddsPanel1 == null)
                        {
                            ddsPanel1 = new System.Windows.Forms.DDSPanel();
                        }

                        ddsPanel1.DDSLoad(b, true);
                    }
                    else
                    {
                        b.Save(myStream, System.Drawing.Imaging.ImageFormat.Png);
                    }
                    myStream.Close();

                    if (Path.GetExtension(saveFileDialog1.FileName).ToLower() == ".dds")
                    {
                        saveDDS(saveFileDialog1.FileName);
                    }
                }
                SaveDir = Path.GetDirectoryName(saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Saves the generated output from pictureBox2. The suggested name is the base name plus
        /// the slot names in use. For example, with base "top" and only a red mask area, it is "top
        /// Pattern1Name Pattern2Name".
        /// </summary>
        private void button10_Click(object sender, EventArgs e)
        {
            Stream myStream;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = "DDS Files (*.dds)|*.dds" + "|PNG Files (*.png)|*.png" + "|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;

            string FileName = BaseName + " " + Pattern1Name;

            if (HasPattern2) { FileName = FileName + " " + Pattern2Name; }
            if (HasPattern3) { FileName = FileName + " " + Pattern3Name; }
            if (HasPattern4) { FileName = FileName + " " + Pattern4Name; }

            saveFileDialog1.FileName = FileName;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if ((myStream = saveFileDialog1.OpenFile()) != null)
                {
                    // Code to write the stream goes here.
                    Bitmap b = new Bitmap(pictureBox2.Image);

                    if (Path.GetExtension(saveFileDialog1.FileName).ToLower() == ".dds")
                    {
                        if (ddsPanel1 == null)
                        {
                            ddsPanel1 = new System.Windows.Forms.DDSPanel();
                        }

                        ddsPanel1.DDSLoad(b, true);
                    }
                    else
                    {
                        b.Save(myStream, System.Drawing.Imaging.ImageFormat.Png);
                    }

                    myStream.Close();
                    if (Path.GetExtension(saveFileDialog1.FileName).ToLower() == ".dds")
                    {
                        saveDDS(saveFileDialog1.FileName);
                    }
                }
                SaveDir = Path.GetDirectoryName(saveFileDialog1.FileName);
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            Generate();
        }

        /// <summary>
        /// Works column by column, because i runs over x and j over y. For each pixel, the mask
        /// colour picks a pattern. The brightest base channel then darkens or lightens that
        /// pattern's colour. Pixels with no matching mask colour copy the base. The result is a new
        /// bitmap in pictureBox2.
        /// </summary>
        private void Generate()
        { 
            // The output is a new 32-bit ARGB bitmap the size of the base. Pixels left unwritten
            // stay fully transparent.
            Bitmap OutputBmp = new Bitmap(pictureBox1.Image.Width, pictureBox1.Image.Height);
            // Each source is copied into its own Bitmap so that GetPixel works on any image type.
            // These copies are disposed at the end, but OutputBmp is kept.
            Bitmap BaseBmp = new Bitmap(pictureBox1.Image);
            Bitmap MaskBmp = new Bitmap(pictureBox3.Image);
            Bitmap Pattern1Bmp = new Bitmap(pattern1box.Image);
            Bitmap Pattern2Bmp = new Bitmap(pattern2box.Image);
            Bitmap Pattern3Bmp = new Bitmap(pattern3box.Image);
            Bitmap Pattern4Bmp = new Bitmap(pattern4box.Image);

            int PatternFrame = 0;
            int PatternLine = 0;

            // The flags are cleared on every run, so they describe only the mask as this run saw
            // it.
            HasPattern2 = false;
            HasPattern3 = false;
            HasPattern4 = false;

            // PatternFrame is the pattern x and grows once per column, so the first column reads
            // pattern x 1. PatternLine is the pattern y, reset per column and increased before
            // each read, so the first row reads y 1. Both cursors are shared by all four patterns.
            for (int i = 0; i < OutputBmp.Width; i++)
            {
                PatternLine = 0;
                PatternFrame++;
                for (int j = 0; j < OutputBmp.Height; j++)
                {
                    Color maskPix = MaskBmp.GetPixel(i, j);

                    Bitmap PatternBmp = null;

                    // Checked in order: exact white, then any R of 255, then G, then B. For
                    // example, yellow (255,255,0) picks pattern 2, and (200,200,200) matches none,
                    // so the base pixel is copied.
                    if (maskPix.R == 255 && maskPix.G == 255 && maskPix.B == 255)
                    {
                        PatternBmp = Pattern1Bmp;
                    }
                    else if (maskPix.R == 255) { PatternBmp = Pattern2Bmp; HasPattern2 = true; }
                    else if (maskPix.G == 255) { PatternBmp = Pattern3Bmp; HasPattern3 = true; }
                    else if (maskPix.B == 255) { PatternBmp = Pattern4Bmp; HasPattern4 = true; } 

                    if (PatternBmp != null)
                    {
                        // Wraps against the width of the pattern picked for this pixel, so
                        // patterns of different sizes tile from the same cursor.
                        if (PatternFrame >= PatternBmp.Width) { PatternFrame = 0;  }

                        // The line cursor moves only for pixels that use a pattern. Transparent
                        // base pixels still move it because the check comes before the alpha test.
                        PatternLine++;
                        if (PatternLine >= PatternBmp.Height) { PatternLine = 0; }
                            Color BasePix = BaseBmp.GetPixel(i, j);
                            // Fully transparent base pixels are not written. OutputBmp is a new
                            // 32-bit ARGB bitmap, so those pixels stay transparent.
                            if (BasePix.A != 0)
                            {
                            Color patternpixel = PatternBmp.GetPixel(PatternFrame, PatternLine);
                            byte r = patternpixel.R;
                            byte g = patternpixel.G;
                            byte b = patternpixel.B;

                            // Finds the largest channel. Ties go to the later channel:
                            // (200,200,50) picks G, and (100,50,100) picks B.
                            byte ColorPoint = 1;
                            if (BasePix.R > BasePix.G)
                            {
                                if (BasePix.R > BasePix.B) { ColorPoint = 1; } else { ColorPoint = 3; }
                            }
                            else
                            {
                                if (BasePix.G > BasePix.B) { ColorPoint = 2; } else { ColorPoint = 3; }
                            }

                            byte BasePixColor = BasePix.R;
                            if (ColorPoint == 1) { BasePixColor = BasePix.R; }
                            else if (ColorPoint == 2) { BasePixColor = BasePix.G; }
                            else { BasePixColor = BasePix.B; }

                            // Runs DarkPoint - v + 1 passes, and each pass lowers every channel by
                            // Threshold, stopping at 0. With DarkPoint 128, v 100 and Threshold 1,
                            // that is 29 passes, so (180,90,40) becomes (151,61,11).
                            if (BasePixColor <= DarkPoint)
                            {
                                for (int k = DarkPoint - BasePixColor; k >= 0; k--)
                                {
                                    for (int l = Threshold; l > 0; l--) { if (r > 0) { r--;} }
                                    for (int l = Threshold; l > 0; l--) { if (g > 0) { g--; } }
                                    for (int l = Threshold; l > 0; l--) { if (b > 0) { b--; } }
                                }
                            }
                            // Runs v - LightPoint + 1 passes, and each pass raises every channel
                            // by Threshold, stopping at 255. With the default 128 for both points,
                            // v 128 runs one darken pass and one lighten pass, so the colour ends
                            // unchanged unless a channel hit a limit.
                            if (BasePixColor >= LightPoint)
                            {
                                for (int k = BasePixColor; k >= LightPoint; k--)
                                {
                                    for (int l = Threshold; l > 0; l--) { if (r < 255) { r++; } }
                                    for (int l = Threshold; l > 0; l--) { if (g < 255) { g++; } }
                                    for (int l = Threshold; l > 0; l--) { if (b < 255) { b++; } }
                                }
                            }
                                // Keeps the base pixel's alpha, so the pattern takes on the base's
                                // transparency.
                                Color result = Color.FromArgb(BasePix.A, r, g, b);
                                OutputBmp.SetPixel(i, j, result);
                            }
                    }
                    else
                    {
                        OutputBmp.SetPixel(i, j, BaseBmp.GetPixel(i, j));
                    }
                }
            }

            // Only the working copies are disposed here; the images shown in the boxes stay in
            // use.
            BaseBmp.Dispose(); MaskBmp.Dispose(); Pattern1Bmp.Dispose(); Pattern2Bmp.Dispose(); Pattern3Bmp.Dispose(); Pattern4Bmp.Dispose();
            pictureBox2.Image = OutputBmp;
        }

        /// <summary>
        /// The three values below are read on each Generate. Threshold is the step per pass,
        /// DarkPoint and LightPoint are the channel cut-offs, from 0 to 255.
        /// </summary>
        GeneratorOptions generatorOptions;
        public Int32 Threshold = 1;
        public Int32 DarkPoint = 128;
        public Int32 LightPoint = 128;

        /// <summary>
        /// Opens the single options window, reused until disposed, with its back-reference set to
        /// this form.
        /// </summary>
        private void button11_Click(object sender, EventArgs e)
        {          
            if (generatorOptions == null || generatorOptions.IsDisposed == true)
            {
                generatorOptions = new GeneratorOptions();
            }
            if (generatorOptions.form1 == null)
            {
                generatorOptions.form1 = this;
            }
            generatorOptions.Show();
        }

        /// <summary>
        /// Opens the shared editor with 0 passed to UpdateComboBoxValue.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            if (imageEditor == null  || imageEditor.IsDisposed == true)
            {
                imageEditor = new ImageEditor();  
            }
            if (imageEditor.form1 == null)
            {
                imageEditor.form1 = this;
            }
            imageEditor.UpdateComboBoxValue(0);
            imageEditor.Show();
        }

        /// <summary>
        /// These getters return the live Image objects held by the boxes, not copies.
        /// </summary>
        public Image pictureBox1Image()
        {
            return pictureBox1.Image;
        }

        public Image pictureBox2Image()
        {
            return pictureBox2.Image;
        }

        public Image pattern1boxImage()
        {
            return pattern1box.Image;
        }

        public Image pattern2boxImage()
        {
            return pattern2box.Image;
        }

        public Image pattern3boxImage()
        {
            return pattern3box.Image;
        }

        public Image pattern4boxImage()
        {
            return pattern4box.Image;
        }

        /// <summary>
        /// Opens the shared editor with 5 passed to UpdateComboBoxValue.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (imageEditor == null  || imageEditor.IsDisposed == true)
            {
                imageEditor = new ImageEditor();
            }
            if (imageEditor.form1 == null)
            {
                imageEditor.form1 = this;
            }
            imageEditor.UpdateComboBoxValue(5);
            imageEditor.Show();
        }
        

        /// <summary>
        /// Shows a fixed help message describing the workflow and the four mask colours that
        /// Generate checks.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Caster is a tool designed to make it easy to create custom content for The Sims 4. Caster cannot generate .package files, but it can read and write .dds files ready to import using other tools.\n\nTo get started, you will need a base texture. Click \"Select Base\" and choose the folder where you have extracted DDS files. You can also load directly from a file if you want, by clicking on the box where the preview appears.\n\nNext, select your patterns. Click \"Select Pattern Folder\" and select a folder, or click on any of the pattern slots and choose a pattern directly from a file.\n\nBy default, only the first pattern will have any effect. However, more advanced users can make use of the other three patterns using a mask. The mask should be the same size as the base texture and will tell the program which pattern to use in which area. White (#FFFFFF) is pattern 1, red (#FF0000) is pattern 2, green (#00FF00) is pattern 3, and blue (#0000FF) is pattern 4. Only the exact colours can be used, anything else will just be ignored.\n\nAfter you're done with all that, click \"Generate\" and the resulting image will create itself. You can then use \"Export\" to save it, then import it into a cloned package using another tool.");
        }
        /// <summary>
        /// Opens the single filter window, reused until disposed. ContentFilter is public and read
        /// by UpdateBaseDirectory.
        /// </summary>
        private void button8_Click(object sender, EventArgs e)
        {
            if (addFilter == null || addFilter.IsDisposed == true)
            {
                addFilter = new AddFilter();
            }
            if (addFilter.form1 == null)
            {
                addFilter.form1 = this;
            }
            addFilter.Show();
        }
        AddFilter addFilter;
        bool IsRandom = false;

        /// <summary>
        /// Picks a random base, and the selection change loads it at once. RandomizePattern then
        /// picks a random pattern entry, whose handler fills all four slots. IsRandom is true only
        /// while these synchronous handlers run, so "固定" draws do not open the colour dialog.
        /// </summary>
        private void button9_Click(object sender, EventArgs e)
        {
            // With no base listed there is nothing to pick, and IsRandom stays clear.
            if (list_base.Items.Count == 0) { return; }
            IsRandom = true;
            Random rand = new Random();
            // Next(1, Count + 1) yields 1 to Count, so the index runs 0 to Count - 1. With one
            // item it returns 1 and the index is 0.
            int r = rand.Next(1, list_base.Items.Count + 1);

            list_base.Select();
            list_base.SelectedItem = list_base.Items[r-1];
            RandomizePattern();
            IsRandom = false;
        }

        /// <summary>
        /// Uses the same 1 to Count draw as button9_Click. Its selection change runs
        /// list_patternid_SelectedIndexChanged while IsRandom is still set.
        /// </summary>
        private void RandomizePattern()
        {
            Random rand = new Random();
            int r = rand.Next(1, list_patternid.Items.Count + 1);

            list_patternid.Select();
            list_patternid.SelectedItem = list_patternid.Items[r - 1];
        }

        /// <summary>
        /// list_base indices match FilePathsBase one to one. A cleared list has no selection, -1.
        /// </summary>
        private void list_base_SelectedIndexChanged(object sender, EventArgs e)
        {
            // An index of -1 after a clear or deselect is ignored, so FilePathsBase is never
            // indexed with -1.
            if (list_base.SelectedIndex == -1) { return; }
            UpdateBase(FilePathsBase[list_base.SelectedIndex]);
        }

        /// <summary>
        /// The generate button clears any icon overlay first, so the icon shows the plain pattern
        /// before Generate builds the output.
        /// </summary>
        private void button3_Click_1(object sender, EventArgs e)
        {
            IconOverlayPath = null;
            SwatchChanged();
            Generate();
        }

        /// <summary>
        /// Scales the pattern chosen in swatchChoice to 32 by 32. If IconOverlayPath names an
        /// existing file, that file is scaled to 32 by 32 and laid on top. With no choice selected
        /// and no overlay, the swatch is cleared to null.
        /// </summary>
        public void SwatchChanged()
        {
            Bitmap swatchImage = null;

            if (swatchChoice.SelectedIndex == 0)
            {
                swatchImage = new Bitmap(pattern1box.Image, 32, 32);
            }
            else if (swatchChoice.SelectedIndex == 1)
            {
                swatchImage = new Bitmap(pattern2box.Image, 32, 32);
            }
            else if (swatchChoice.SelectedIndex == 2)
            {
                swatchImage = new Bitmap(pattern3box.Image, 32, 32);
            }
            else if (swatchChoice.SelectedIndex == 3)
            {
                swatchImage = new Bitmap(pattern4box.Image, 32, 32);
            }

            if (IconOverlayPath != null && File.Exists(IconOverlayPath))
            {
                Bitmap OutputImage = new Bitmap(32,32);
                Bitmap InputBitmap = new Bitmap(swatchImage, 32,32);
                Bitmap Overlay;
                // The file image is disposed inside the using block after being copied at 32 by
                // 32, so the overlay file is not kept open.
                using (Image OverlayFile = Bitmap.FromFile(IconOverlayPath)) { Overlay = new Bitmap(OverlayFile,32,32); }

                for (int i = 0; i < OutputImage.Width; i++)
                {
                    for (int j = 0; j < OutputImage.Height; j++)
                    {
                        Color Layer = Overlay.GetPixel(i, j);
                        Color Base = InputBitmap.GetPixel(i, j);
                        // An overlay pixel is used only where it is fully opaque and the swatch
                        // pixel is not fully transparent. Everywhere else the swatch pixel stays,
                        // so the overlay never adds pixels outside the pattern's shape.
                        if (Layer.A == 255 && Base.A != 0)
                        {
                            OutputImage.SetPixel(i, j, Overlay.GetPixel(i, j));
                        }
                        else
                        {
                            OutputImage.SetPixel(i, j, InputBitmap.GetPixel(i, j));
                        }
                    }
                }

                swatchImage = OutputImage;
            }

            swatch.Image = swatchImage;

        }

        private void swatchChoice_SelectedIndexChanged(object sender, EventArgs e)
        {
            SwatchChanged();
        }

        private void swatch_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Saves the 32 by 32 icon with the same DDS and PNG rules as the other saves. The
        /// suggested name is "Icon - " followed by the export name built from BaseName and the slot
        /// names.
        /// </summary>
        private void saveSwatch_Click(object sender, EventArgs e)
        {
            Stream myStream;
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();

            saveFileDialog1.Filter = "DDS Files (*.dds)|*.dds" + "|PNG Files (*.png)|*.png" + "|All files (*.*)|*.*";
            saveFileDialog1.FilterIndex = 1;
            saveFileDialog1.RestoreDirectory = true;

            string FileName = BaseName + " " + Pattern1Name;

            if (HasPattern2) { FileName = FileName + " " + Pattern2Name; }
            if (HasPattern3) { FileName = FileName + " " + Pattern3Name; }
            if (HasPattern4) { FileName = FileName + " " + Pattern4Name; }

            saveFileDialog1.FileName = "Icon - " + FileName;

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if ((myStream = saveFileDialog1.OpenFile()) != null)
                {
                    // Code to write the stream goes here.
                    Bitmap b = new Bitmap(swatch.Image);

                    if (Path.GetExtension(saveFileDialog1.FileName).ToLower() == ".dds")
                    {
                        if (ddsPanel1 == null)
                        {
                            ddsPanel1 = new System.Windows.Forms.DDSPanel();
                        }

                        ddsPanel1.DDSLoad(b, true);
                    }
                    else
                    {
                        b.Save(myStream, System.Drawing.Imaging.ImageFormat.Png);
                    }

                    myStream.Close();
                    if (Path.GetExtension(saveFileDialog1.FileName).ToLower() == ".dds")
                    {
                        saveDDS(saveFileDialog1.FileName);
                    }
                }
                SaveDir = Path.GetDirectoryName(saveFileDialog1.FileName);
            }
        }

        /// <summary>
        /// Opens the shared editor with 5 passed to UpdateComboBoxValue and calls OpenStencilTool
        /// before showing it.
        /// </summary>
        private void button12_Click(object sender, EventArgs e)
        {
            if (imageEditor == null || imageEditor.IsDisposed == true)
            {
                imageEditor = new ImageEditor();
            }
            if (imageEditor.form1 == null)
            {
                imageEditor.form1 = this;
            }
            imageEditor.UpdateComboBoxValue(5);
            imageEditor.OpenStencilTool();
            imageEditor.Show();
        }

        private IContainer components = null;

        /// <summary>
        /// Disposes the designer component container, then lets the base Form dispose the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a 6-row, 5-column table holds the base, pattern, mask and output
        /// previews, the four lists, and the buttons. It wires every event handler used above. The
        /// Generate button is wired to button3_Click_1 and the pattern boxes stretch their images.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form1));
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.button10 = new Button();
            this.button7 = new Button();
            this.button9 = new Button();
            this.button6 = new Button();
            this.button5 = new Button();
            this.button2 = new Button();
            this.pictureBox1 = new PictureBox();
            this.list_pattern = new ListBox();
            this.list_mask = new ListBox();
            this.list_patternid = new ListBox();
            this.pictureBox3 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.pattern1box = new PictureBox();
            this.pattern2box = new PictureBox();
            this.pattern4box = new PictureBox();
            this.pattern3box = new PictureBox();
            this.button1 = new Button();
            this.button_basedir = new Button();
            this.button_patdir = new Button();
            this.button_maskdir = new Button();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.label1 = new Label();
            this.linkLabel1 = new LinkLabel();
            this.tableLayoutPanel4 = new TableLayoutPanel();
            this.button11 = new Button();
            this.tableLayoutPanel6 = new TableLayoutPanel();
            this.button3 = new Button();
            this.swatch = new PictureBox();
            this.swatchChoice = new ComboBox();
            this.saveSwatch = new Button();
            this.button12 = new Button();
            this.button4 = new Button();
            this.tableLayoutPanel5 = new TableLayoutPanel();
            this.list_base = new ListBox();
            this.button8 = new Button();
            this.openFileDialog1 = new OpenFileDialog();
            this.folderBrowserDialog1 = new FolderBrowserDialog();
            this.openFileDialog2 = new OpenFileDialog();
            this.folderBrowserDialog2 = new FolderBrowserDialog();
            this.colorDialog1 = new ColorDialog();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            ((ISupportInitialize)this.pictureBox3).BeginInit();
            ((ISupportInitialize)this.pictureBox2).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)this.pattern1box).BeginInit();
            ((ISupportInitialize)this.pattern2box).BeginInit();
            ((ISupportInitialize)this.pattern4box).BeginInit();
            ((ISupportInitialize)this.pattern3box).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            ((ISupportInitialize)this.swatch).BeginInit();
            this.tableLayoutPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 5;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.button10, 4, 2);
            this.tableLayoutPanel1.Controls.Add(this.button7, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.button9, 3, 5);
            this.tableLayoutPanel1.Controls.Add(this.button6, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.button5, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.button2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.list_pattern, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.list_mask, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.list_patternid, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox3, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBox2, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.button1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.button_basedir, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.button_patdir, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.button_maskdir, 3, 4);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 4, 3);
            this.tableLayoutPanel1.Controls.Add(this.button4, 4, 5);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel5, 0, 3);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Size = new Size(754, 741);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // button10
            // 
            this.button10.BackColor = Color.LightGray;
            this.button10.Dock = DockStyle.Fill;
            this.button10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.button10.ForeColor = Color.FromArgb(64, 0, 0);
            this.button10.Location = new Point(600, 330);
            this.button10.Margin = new Padding(0);
            this.button10.Name = "button10";
            this.button10.Size = new Size(154, 30);
            this.button10.TabIndex = 23;
            this.button10.Text = "导出";
            this.button10.UseVisualStyleBackColor = false;
            this.button10.Click += new EventHandler(this.button10_Click);
            // 
            // button7
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.button7, 2);
            this.button7.Dock = DockStyle.Fill;
            this.button7.Location = new Point(150, 330);
            this.button7.Margin = new Padding(0);
            this.button7.Name = "button7";
            this.button7.Size = new Size(300, 30);
            this.button7.TabIndex = 20;
            this.button7.Text = "保存图像";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new EventHandler(this.button7_Click);
            // 
            // button9
            // 
            this.button9.Dock = DockStyle.Fill;
            this.button9.Location = new Point(453, 693);
            this.button9.Name = "button9";
            this.button9.Size = new Size(144, 45);
            this.button9.TabIndex = 7;
            this.button9.Text = "随机";
            this.button9.UseVisualStyleBackColor = true;
            this.button9.Click += new EventHandler(this.button9_Click);
            // 
            // button6
            // 
            this.button6.Dock = DockStyle.Fill;
            this.button6.Location = new Point(0, 330);
            this.button6.Margin = new Padding(0);
            this.button6.Name = "button6";
            this.button6.Size = new Size(150, 30);
            this.button6.TabIndex = 19;
            this.button6.Text = "保存图像";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new EventHandler(this.button6_Click);
            // 
            // button5
            // 
            this.button5.Dock = DockStyle.Fill;
            this.button5.Location = new Point(600, 300);
            this.button5.Margin = new Padding(0);
            this.button5.Name = "button5";
            this.button5.Size = new Size(154, 30);
            this.button5.TabIndex = 18;
            this.button5.Text = "图像编辑";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new EventHandler(this.button5_Click);
            // 
            // button2
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.button2, 2);
            this.button2.Dock = DockStyle.Fill;
            this.button2.Location = new Point(150, 300);
            this.button2.Margin = new Padding(0);
            this.button2.Name = "button2";
            this.button2.Size = new Size(300, 30);
            this.button2.TabIndex = 15;
            this.button2.Text = "图像编辑";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BorderStyle = BorderStyle.Fixed3D;
            this.pictureBox1.Cursor = Cursors.Hand;
            this.pictureBox1.Dock = DockStyle.Fill;
            this.pictureBox1.Location = new Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(144, 294);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            // 
            // list_pattern
            // 
            this.list_pattern.Dock = DockStyle.Fill;
            this.list_pattern.FormattingEnabled = true;
            this.list_pattern.Location = new Point(153, 363);
            this.list_pattern.Name = "list_pattern";
            this.list_pattern.Size = new Size(144, 294);
            this.list_pattern.TabIndex = 7;
            this.list_pattern.SelectedIndexChanged += new EventHandler(this.list_pattern_SelectedIndexChanged);
            // 
            // list_mask
            // 
            this.list_mask.Dock = DockStyle.Fill;
            this.list_mask.FormattingEnabled = true;
            this.list_mask.Location = new Point(453, 363);
            this.list_mask.Name = "list_mask";
            this.list_mask.Size = new Size(144, 294);
            this.list_mask.TabIndex = 8;
            this.list_mask.SelectedIndexChanged += new EventHandler(this.list_mask_SelectedIndexChanged);
            // 
            // list_patternid
            // 
            this.list_patternid.Dock = DockStyle.Fill;
            this.list_patternid.FormattingEnabled = true;
            this.list_patternid.Location = new Point(303, 363);
            this.list_patternid.Name = "list_patternid";
            this.list_patternid.Size = new Size(144, 294);
            this.list_patternid.TabIndex = 10;
            this.list_patternid.SelectedIndexChanged += new EventHandler(this.list_patternid_SelectedIndexChanged);
            // 
            // pictureBox3
            // 
            this.pictureBox3.BorderStyle = BorderStyle.Fixed3D;
            this.pictureBox3.Cursor = Cursors.Hand;
            this.pictureBox3.Dock = DockStyle.Fill;
            this.pictureBox3.Location = new Point(453, 3);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new Size(144, 294);
            this.pictureBox3.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 12;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Click += new EventHandler(this.pictureBox3_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BorderStyle = BorderStyle.Fixed3D;
            this.pictureBox2.Dock = DockStyle.Fill;
            this.pictureBox2.Location = new Point(603, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new Size(148, 294);
            this.pictureBox2.SizeMode = PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 11;
            this.pictureBox2.TabStop = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 2);
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 140F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 14F));
            this.tableLayoutPanel2.Controls.Add(this.pattern1box, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.pattern2box, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.pattern4box, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.pattern3box, 0, 1);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(153, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 140F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 140F));
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
            this.tableLayoutPanel2.Size = new Size(294, 294);
            this.tableLayoutPanel2.TabIndex = 13;
            // 
            // pattern1box
            // 
            this.pattern1box.BackColor = Color.Black;
            this.pattern1box.BorderStyle = BorderStyle.Fixed3D;
            this.pattern1box.Cursor = Cursors.Hand;
            this.pattern1box.Location = new Point(3, 3);
            this.pattern1box.Name = "pattern1box";
            this.pattern1box.Padding = new Padding(2);
            this.pattern1box.Size = new Size(134, 134);
            this.pattern1box.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pattern1box.TabIndex = 0;
            this.pattern1box.TabStop = false;
            this.pattern1box.Click += new EventHandler(this.pattern1box_Click);
            // 
            // pattern2box
            // 
            this.pattern2box.BackColor = Color.Black;
            this.pattern2box.BorderStyle = BorderStyle.Fixed3D;
            this.pattern2box.Cursor = Cursors.Hand;
            this.pattern2box.Location = new Point(143, 3);
            this.pattern2box.Name = "pattern2box";
            this.pattern2box.Padding = new Padding(2);
            this.pattern2box.Size = new Size(134, 134);
            this.pattern2box.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pattern2box.TabIndex = 1;
            this.pattern2box.TabStop = false;
            this.pattern2box.Click += new EventHandler(this.pattern2box_Click);
            // 
            // pattern4box
            // 
            this.pattern4box.BackColor = Color.Black;
            this.pattern4box.BorderStyle = BorderStyle.Fixed3D;
            this.pattern4box.Cursor = Cursors.Hand;
            this.pattern4box.Location = new Point(143, 143);
            this.pattern4box.Name = "pattern4box";
            this.pattern4box.Padding = new Padding(2);
            this.pattern4box.Size = new Size(134, 134);
            this.pattern4box.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pattern4box.TabIndex = 3;
            this.pattern4box.TabStop = false;
            this.pattern4box.Click += new EventHandler(this.pattern4box_Click);
            // 
            // pattern3box
            // 
            this.pattern3box.BackColor = Color.Black;
            this.pattern3box.BorderStyle = BorderStyle.Fixed3D;
            this.pattern3box.Cursor = Cursors.Hand;
            this.pattern3box.Location = new Point(3, 143);
            this.pattern3box.Name = "pattern3box";
            this.pattern3box.Padding = new Padding(2);
            this.pattern3box.Size = new Size(134, 134);
            this.pattern3box.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pattern3box.TabIndex = 2;
            this.pattern3box.TabStop = false;
            this.pattern3box.Click += new EventHandler(this.pattern3box_Click);
            // 
            // button1
            // 
            this.button1.BackColor = Color.Transparent;
            this.button1.Dock = DockStyle.Fill;
            this.button1.Location = new Point(0, 300);
            this.button1.Margin = new Padding(0);
            this.button1.Name = "button1";
            this.button1.Size = new Size(150, 30);
            this.button1.TabIndex = 14;
            this.button1.Text = "图像编辑";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.button1_Click);
            // 
            // button_basedir
            // 
            this.button_basedir.Dock = DockStyle.Fill;
            this.button_basedir.Location = new Point(0, 660);
            this.button_basedir.Margin = new Padding(0);
            this.button_basedir.Name = "button_basedir";
            this.button_basedir.Size = new Size(150, 30);
            this.button_basedir.TabIndex = 0;
            this.button_basedir.Text = "原文件夹";
            this.button_basedir.UseVisualStyleBackColor = true;
            this.button_basedir.Click += new EventHandler(this.button_basedir_Click);
            // 
            // button_patdir
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.button_patdir, 2);
            this.button_patdir.Dock = DockStyle.Fill;
            this.button_patdir.Location = new Point(150, 660);
            this.button_patdir.Margin = new Padding(0);
            this.button_patdir.Name = "button_patdir";
            this.button_patdir.Size = new Size(300, 30);
            this.button_patdir.TabIndex = 1;
            this.button_patdir.Text = "选择图案文件夹";
            this.button_patdir.UseVisualStyleBackColor = true;
            this.button_patdir.Click += new EventHandler(this.button_patdir_Click);
            // 
            // button_maskdir
            // 
            this.button_maskdir.Dock = DockStyle.Fill;
            this.button_maskdir.Location = new Point(450, 660);
            this.button_maskdir.Margin = new Padding(0);
            this.button_maskdir.Name = "button_maskdir";
            this.button_maskdir.Size = new Size(150, 30);
            this.button_maskdir.TabIndex = 4;
            this.button_maskdir.Text = "选择蒙版文件夹";
            this.button_maskdir.UseVisualStyleBackColor = true;
            this.button_maskdir.Click += new EventHandler(this.button_maskdir_Click);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel3, 3);
            this.tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 676F));
            this.tableLayoutPanel3.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.linkLabel1, 0, 1);
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Location = new Point(0, 690);
            this.tableLayoutPanel3.Margin = new Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new Size(450, 51);
            this.tableLayoutPanel3.TabIndex = 28;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Dock = DockStyle.Fill;
            this.label1.Font = new Font("Tahoma", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.label1.Location = new Point(0, 0);
            this.label1.Margin = new Padding(0);
            this.label1.Name = "label1";
            this.label1.Padding = new Padding(4, 4, 0, 0);
            this.label1.Size = new Size(676, 25);
            this.label1.TabIndex = 0;
            this.label1.Text = "魔术师的作者为SampleUser";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = Color.Transparent;
            this.linkLabel1.Dock = DockStyle.Left;
            this.linkLabel1.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.linkLabel1.Location = new Point(0, 25);
            this.linkLabel1.Margin = new Padding(0);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Padding = new Padding(4, 2, 0, 0);
            this.linkLabel1.Size = new Size(425, 26);
            this.linkLabel1.TabIndex = 1;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "youtube.com/SampleUser | twitter.com/SampleUser | userblog.example";
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.button11, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.tableLayoutPanel6, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.button12, 0, 2);
            this.tableLayoutPanel4.Dock = DockStyle.Fill;
            this.tableLayoutPanel4.Location = new Point(603, 363);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel1.SetRowSpan(this.tableLayoutPanel4, 2);
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 12.65432F));
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Percent, 87.34568F));
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
            this.tableLayoutPanel4.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Size = new Size(148, 324);
            this.tableLayoutPanel4.TabIndex = 29;
            // 
            // button11
            // 
            this.button11.Dock = DockStyle.Fill;
            this.button11.Location = new Point(0, 0);
            this.button11.Margin = new Padding(0);
            this.button11.Name = "button11";
            this.button11.Size = new Size(148, 37);
            this.button11.TabIndex = 27;
            this.button11.Text = "生成选项";
            this.button11.UseVisualStyleBackColor = true;
            this.button11.Click += new EventHandler(this.button11_Click);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 32F));
            this.tableLayoutPanel6.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 116F));
            this.tableLayoutPanel6.Controls.Add(this.button3, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.swatch, 0, 1);
            this.tableLayoutPanel6.Controls.Add(this.swatchChoice, 1, 1);
            this.tableLayoutPanel6.Controls.Add(this.saveSwatch, 0, 2);
            this.tableLayoutPanel6.Dock = DockStyle.Fill;
            this.tableLayoutPanel6.Location = new Point(0, 37);
            this.tableLayoutPanel6.Margin = new Padding(0);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 3;
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.tableLayoutPanel6.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            this.tableLayoutPanel6.Size = new Size(148, 257);
            this.tableLayoutPanel6.TabIndex = 28;
            // 
            // button3
            // 
            this.tableLayoutPanel6.SetColumnSpan(this.button3, 2);
            this.button3.Dock = DockStyle.Fill;
            this.button3.Location = new Point(0, 0);
            this.button3.Margin = new Padding(0);
            this.button3.Name = "button3";
            this.button3.Size = new Size(148, 193);
            this.button3.TabIndex = 0;
            this.button3.Text = "生成!";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new EventHandler(this.button3_Click_1);
            // 
            // swatch
            // 
            this.swatch.Location = new Point(0, 193);
            this.swatch.Margin = new Padding(0);
            this.swatch.Name = "swatch";
            this.swatch.Size = new Size(32, 32);
            this.swatch.TabIndex = 1;
            this.swatch.TabStop = false;
            this.swatch.Click += new EventHandler(this.swatch_Click);
            // 
            // swatchChoice
            // 
            this.swatchChoice.Dock = DockStyle.Fill;
            this.swatchChoice.DropDownStyle = ComboBoxStyle.DropDownList;
            this.swatchChoice.FormattingEnabled = true;
            this.swatchChoice.Items.AddRange(new object[] {
            "图案 1",
            "图案 2",
            "图案 3",
            "图案 4"});
            this.swatchChoice.Location = new Point(35, 196);
            this.swatchChoice.Name = "swatchChoice";
            this.swatchChoice.Size = new Size(110, 21);
            this.swatchChoice.TabIndex = 3;
            this.swatchChoice.SelectedIndexChanged += new EventHandler(this.swatchChoice_SelectedIndexChanged);
            // 
            // saveSwatch
            // 
            this.tableLayoutPanel6.SetColumnSpan(this.saveSwatch, 2);
            this.saveSwatch.Dock = DockStyle.Fill;
            this.saveSwatch.Location = new Point(3, 228);
            this.saveSwatch.Name = "saveSwatch";
            this.saveSwatch.Size = new Size(142, 26);
            this.saveSwatch.TabIndex = 2;
            this.saveSwatch.Text = "保存图标";
            this.saveSwatch.UseVisualStyleBackColor = true;
            this.saveSwatch.Click += new EventHandler(this.saveSwatch_Click);
            // 
            // button12
            // 
            this.button12.Dock = DockStyle.Fill;
            this.button12.Location = new Point(0, 294);
            this.button12.Margin = new Padding(0);
            this.button12.Name = "button12";
            this.button12.Size = new Size(148, 30);
            this.button12.TabIndex = 29;
            this.button12.Text = "装饰/模板工具";
            this.button12.UseVisualStyleBackColor = true;
            this.button12.Click += new EventHandler(this.button12_Click);
            // 
            // button4
            // 
            this.button4.Dock = DockStyle.Fill;
            this.button4.Location = new Point(603, 693);
            this.button4.Name = "button4";
            this.button4.Size = new Size(148, 45);
            this.button4.TabIndex = 30;
            this.button4.Text = "Help";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new EventHandler(this.button4_Click);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.list_base, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.button8, 0, 1);
            this.tableLayoutPanel5.Dock = DockStyle.Fill;
            this.tableLayoutPanel5.Location = new Point(0, 360);
            this.tableLayoutPanel5.Margin = new Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 3;
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 8F));
            this.tableLayoutPanel5.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel5.Size = new Size(150, 300);
            this.tableLayoutPanel5.TabIndex = 31;
            // 
            // list_base
            // 
            this.list_base.Dock = DockStyle.Fill;
            this.list_base.FormattingEnabled = true;
            this.list_base.Location = new Point(3, 3);
            this.list_base.Name = "list_base";
            this.list_base.Size = new Size(144, 266);
            this.list_base.TabIndex = 5;
            this.list_base.SelectedIndexChanged += new EventHandler(this.list_base_SelectedIndexChanged);
            // 
            // button8
            // 
            this.button8.Dock = DockStyle.Fill;
            this.button8.Location = new Point(0, 272);
            this.button8.Margin = new Padding(0);
            this.button8.Name = "button8";
            this.tableLayoutPanel5.SetRowSpan(this.button8, 2);
            this.button8.Size = new Size(150, 28);
            this.button8.TabIndex = 6;
            this.button8.Text = "筛选结果";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new EventHandler(this.button8_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(754, 741);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Name = "Form1";
            this.Text = "魔术师2 中文汉化版  ";
            this.Load += new EventHandler(this.Form1_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            ((ISupportInitialize)this.pictureBox3).EndInit();
            ((ISupportInitialize)this.pictureBox2).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            ((ISupportInitialize)this.pattern1box).EndInit();
            ((ISupportInitialize)this.pattern2box).EndInit();
            ((ISupportInitialize)this.pattern4box).EndInit();
            ((ISupportInitialize)this.pattern3box).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            ((ISupportInitialize)this.swatch).EndInit();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private TableLayoutPanel tableLayoutPanel1;
        private Button button_basedir;
        private Button button_patdir;
        private Button button_maskdir;
        private ListBox list_base;
        private ListBox list_pattern;
        private ListBox list_mask;
        private ListBox list_patternid;
        /// <summary>
        /// Shows the base image, which Generate reads for size, alpha and brightness.
        /// </summary>
        private PictureBox pictureBox1;
        /// <summary>
        /// Shows the mask, which Generate reads at base coordinates.
        /// </summary>
        private PictureBox pictureBox3;
        /// <summary>
        /// Shows the output. UpdateBase and Form1_Load also put the base here until Generate runs.
        /// </summary>
        private PictureBox pictureBox2;
        private TableLayoutPanel tableLayoutPanel2;
        private Button button10;
        private Button button6;
        private Button button5;
        private Button button1;
        private Button button7;
        private Button button2;
        private OpenFileDialog openFileDialog1;
        private PictureBox pattern1box;
        private PictureBox pattern2box;
        private PictureBox pattern3box;
        private PictureBox pattern4box;
        private FolderBrowserDialog folderBrowserDialog1;
        private Button button11;
        private TableLayoutPanel tableLayoutPanel3;
        private Label label1;
        private LinkLabel linkLabel1;
        private OpenFileDialog openFileDialog2;
        private TableLayoutPanel tableLayoutPanel4;
        private FolderBrowserDialog folderBrowserDialog2;
        private ColorDialog colorDialog1;
        private Button button4;
        private TableLayoutPanel tableLayoutPanel5;
        private Button button8;
        private Button button9;
        private TableLayoutPanel tableLayoutPanel6;
        private Button button3;
        /// <summary>
        /// Shows the 32 by 32 icon, which SwatchChanged rebuilds and saveSwatch_Click exports.
        /// </summary>
        private PictureBox swatch;
        private ComboBox swatchChoice;
        private Button saveSwatch;
        private Button button12;
    }
}
