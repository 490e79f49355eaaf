/*
 * Provides a toolbar drop-down for choosing one of ten languages. The constructor builds one menu
 * item per language. Each item is tagged with its LanguageType and shows the name and image that
 * LanguageNameProvider returns. Clicking an item sets the Language property, which repaints the
 * button itself through the same helper and then raises OnLanguageChanged. The button shows no
 * language text or image until Language is first assigned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using MicroSpirometer.Region;

namespace MicroSpirometerApp.Controls
{
    public class LanguageToolStripDropDownButton : ToolStripDropDownButton
    {
        /// <summary>
        /// One menu item per language. The on-screen order is set by the AddRange call below, not
        /// by the order of these declarations.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem englishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem frenchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem germanToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dutchToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem espanolToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem italianoToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem polishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem portugueseToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem russianToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem chineseToolStripMenuItem;

        /// <summary>
        /// Raised on every assignment to Language, including assignments from code and repeated
        /// assignments of the same value.
        /// </summary>
        public event EventHandler OnLanguageChanged;

        public LanguageToolStripDropDownButton()
        {
            this.germanToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.englishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dutchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.espanolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.frenchToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.italianoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.polishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.portugueseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.russianToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chineseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();

            // This array fixes the order of the menu, which differs from the construction order
            // above: Spanish, French and Italian come before Dutch.
            this.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.germanToolStripMenuItem,
            this.englishToolStripMenuItem,
            this.espanolToolStripMenuItem,
            this.frenchToolStripMenuItem,
            this.italianoToolStripMenuItem,
            this.dutchToolStripMenuItem,
            this.polishToolStripMenuItem,
            this.portugueseToolStripMenuItem,
            this.russianToolStripMenuItem,
            this.chineseToolStripMenuItem
            });

            this.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.Size = new System.Drawing.Size(100, 20);

            // With AutoSize off, the fixed 100 by 20 size set above is kept, so longer language
            // names do not resize the button. The text sits on the right and the image on the
            // left.
            this.AutoSize = false;
            this.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // germanToolStripMenuItem
            // 
            this.germanToolStripMenuItem.Name = "germanToolStripMenuItem";
            this.germanToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            // Stores the enum in the item's Tag. LanguageItem_Click later reads it back from
            // there, so every item must go through this helper.
            SetItemNameAndImage(this.germanToolStripMenuItem, MicroSpirometer.Region.LanguageType.German);

            // 
            // englishToolStripMenuItem
            // 
            this.englishToolStripMenuItem.Name = "englishToolStripMenuItem";
            this.englishToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            SetItemNameAndImage(this.englishToolStripMenuItem, MicroSpirometer.Region.LanguageType.English);

            // 
            // espanolToolStripMenuItem
            // 
            this.espanolToolStripMenuItem.Name = "espanolToolStripMenuItem";
            this.espanolToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            SetItemNameAndImage(this.espanolToolStripMenuItem, MicroSpirometer.Region.LanguageType.Spanish);

            // 
            // frenchToolStripMenuItem
            // 
            this.frenchToolStripMenuItem.Name = "frenchToolStripMenuItem";
            this.frenchToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            SetItemNameAndImage(this.frenchToolStripMenuItem, MicroSpirometer.Region.LanguageType.French);

            // 
            // italianoToolStripMenuItem
            // 
            this.italianoToolStripMenuItem.Name = "italianoToolStripMenuItem";
            this.italianoToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            SetItemNameAndImage(this.italianoToolStripMenuItem, MicroSpirometer.Region.LanguageType.Italian);

            // 
            // dutchToolStripMenuItem
            // 
            this.dutchToolStripMenuItem.Name = "dutchToolStripMenuItem";
            this.dutchToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            SetItemNameAndImage(this.dutchToolStripMenuItem, MicroSpirometer.Region.LanguageType.Dutch);

            // 
            // polishToolStripMenuItem
            // 
            this.polishToolStripMenuItem.Name = "polishToolStripMenuItem";
            this.polishToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            SetItemNameAndImage(this.polishToolStripMenuItem, MicroSpirometer.Region.LanguageType.Polish);

            // 
            // portugueseToolStripMenuItem
            // 
            this.portugueseToolStripMenuItem.Name = "portugueseToolStripMenuItem";
            this.portugueseToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            SetItemNameAndImage(this.portugueseToolStripMenuItem, MicroSpirometer.Region.LanguageType.Portuguese);

            // 
            // russianToolStripMenuItem
            // 
            this.russianToolStripMenuItem.Name = "russianToolStripMenuItem";
            this.russianToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            SetItemNameAndImage(this.russianToolStripMenuItem, MicroSpirometer.Region.LanguageType.Russian);

            // 
            // chineseToolStripMenuItem
            // 
            this.chineseToolStripMenuItem.Name = "chineseToolStripMenuItem";
            this.chineseToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            SetItemNameAndImage(this.chineseToolStripMenuItem, MicroSpirometer.Region.LanguageType.Chinese);

            // The loop casts every drop-down entry to ToolStripMenuItem. All ten entries added
            // above are menu items; a separator or other item type added to DropDownItems would
            // make this cast throw.
            foreach (ToolStripMenuItem menuItem in this.DropDownItems)
                menuItem.Click += new EventHandler(LanguageItem_Click);  
        }
        
        /// <summary>
        /// Holds the enum's default value until Language is first set, because the constructor
        /// never applies a language to the button itself.
        /// </summary>
        private LanguageType languageType;

        public LanguageType Language
        {
            get { return languageType; }
            set
            {
                // The field is stored before the event is raised, so handlers that read Language
                // see the new value.
                languageType = value;
                // Passing the button itself copies the chosen language's name and image onto it
                // and also puts the enum in the button's own Tag.
                SetItemNameAndImage(this, value);
                // The old and new values are not compared, so choosing the already-selected
                // language still notifies subscribers.
                this.RaiseOnLanguageChanged();
            }
        }

        /// <summary>
        /// Public so that callers can force a notification without changing the language. When
        /// nothing is subscribed, the null check makes this a no-op.
        /// </summary>
        public void RaiseOnLanguageChanged()
        {
            if (OnLanguageChanged != null)
                OnLanguageChanged(this, new EventArgs());
        }

        private void LanguageItem_Click(object sender, System.EventArgs e)
        {
            // The sender is the clicked menu item. Its Tag was filled by SetItemNameAndImage, so
            // unboxing it to LanguageType succeeds.
            ToolStripMenuItem t = (ToolStripMenuItem)sender;
            this.Language = ((LanguageType) t.Tag);
        }

        private void SetItemNameAndImage(ToolStripDropDownItem menuItem, LanguageType lang)
        {
            menuItem.Tag = lang;

            string name;
            Image image;
            // Both the display text and the icon come from the provider; this class holds no
            // language names of its own.
            LanguageNameProvider.GetNameAndImage(lang, out name, out image);

            menuItem.Image = image;
            menuItem.Text = name;
        }
    }
}
