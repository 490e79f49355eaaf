/*
 * Supplies the colours and line dash styles used to draw each stage's series in spirometry plots.
 * The constructor fills 18 main and 18 faded colours. The setters refuse to change stages 0 to 2.
 * The getters index the arrays directly. ToString joins the main colours into a comma-separated
 * HTML colour list, and the dash style cycles through five patterns by stage number.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace MicroSpirometerApp.Printing
{
    /// <summary>
    /// Contains a series of colors for the plot of the series data.
    /// </summary>
    public class SpirometryColors
    {
        private Color[] stageMainColors;
        private Color[] stageFadedColors;
        private Color liveColor;
        private Color selectedColor;
        /// <summary>
        /// Stages at or below this value keep their constructor colours, because both Set methods
        /// ignore them.
        /// </summary>
        private const uint MaxFixedStage = 2;  //max stage for pre and post stages.

        public SpirometryColors()
        {
            // Both arrays hold stages 0 to 17, so the getters, and the setters for stages above 2,
            // throw IndexOutOfRangeException for any other stage.
            this.stageMainColors = new Color[18];
            this.stageFadedColors = new Color[18];

            this.stageMainColors[0] = Color.Green;
            this.stageMainColors[1] = Color.Red;
            this.stageMainColors[2] = Color.Purple;
            this.stageMainColors[3] = Color.Gold;
            this.stageMainColors[4] = Color.Orange;
            this.stageMainColors[5] = Color.Blue;
            this.stageMainColors[6] = Color.LightGreen;
            this.stageMainColors[7] = Color.LightBlue;
            this.stageMainColors[8] = Color.Firebrick;
            this.stageMainColors[9] = Color.Gray;
            this.stageMainColors[10] = Color.Navy;
            this.stageMainColors[11] = Color.Magenta;
            this.stageMainColors[12] = Color.Olive;
            this.stageMainColors[13] = Color.SandyBrown;
            this.stageMainColors[14] = Color.Yellow;
            this.stageMainColors[15] = Color.SteelBlue;
            this.stageMainColors[16] = Color.Black;
            this.stageMainColors[17] = Color.PaleVioletRed;

            // Only the first three stages get distinct pale tints; every later stage shares Ivory
            // until a setter changes it.
            this.stageFadedColors[0] = Color.Honeydew;
            this.stageFadedColors[1] = Color.LavenderBlush;
            this.stageFadedColors[2] = Color.GhostWhite;

            for (int i = 3; i < this.stageFadedColors.Length; i++)
            {
                this.stageFadedColors[i] = Color.Ivory;
            }

            this.liveColor = Color.Blue;
            this.selectedColor = Color.Blue;
        }

        public Color SelectedColor
        {
            get { return this.selectedColor; }
        }

        public Color LiveColor
        {
            get { return this.liveColor; }
        }

        /// <summary>
        /// Assigning a new array skips the fixed-stage guard and changes the valid stage range for
        /// the main-colour methods and for ToString.
        /// </summary>
        public Color[] StageMainColors
        {
            get{return this.stageMainColors;}
            set{this.stageMainColors = value;}
        }

        public void SetStageMainColor(int stage, Color color)
        {
            // The int and uint are both widened to long for this comparison, so a negative stage
            // such as -1 fails the test and is ignored instead of throwing.
            if (stage > MaxFixedStage)
            {
                this.stageMainColors[stage] = color;
            }
        }

        public Color GetStageMainColor(int stage)
        {
            return this.stageMainColors[stage];
        }

        public void SetStageFadedColor(int stage, Color color)
        {
            if (stage > MaxFixedStage)
            {
                this.stageFadedColors[stage] = color;
            }
        }

        public Color GetStageFadedColor(int stage)
        {
            return this.stageFadedColors[stage];
        }

        public override string ToString()
        {
            string s = "";
            // The flag puts a comma before every entry except the first, so the result has no
            // trailing comma.
            bool afterFirst = false;
            foreach (Color c in this.StageMainColors)
            {
                if (afterFirst)
                {
                    s += ",";
                }

                s += System.Drawing.ColorTranslator.ToHtml(c);

                afterFirst = true;
            }
            return s;
        }

        /// <summary>
        /// Return one of 5 dash styles (solid, dash, dot, dashdot, dashdotdot)
        /// given the series {0...n} index.  (Cycle through the styles for {0...n}),
        /// model plot lines for each stage (up to 18) on these dash styles.
        /// </summary>
        public DashStyle GetStageDashStyle(int stage)
        {
            // Stage 7 gives 7 % 5 = 2, which is Dot, and stage 5 repeats stage 0's Solid; a
            // negative stage gives a negative remainder and falls through to DashDotDot.
            int dashInc = stage % 5;
            switch (dashInc)
            {
                case 0:
                    return DashStyle.Solid;
                case 1:
                    return DashStyle.Dash;
                case 2:
                    return DashStyle.Dot;
                case 3:
                    return DashStyle.DashDot;
                default:
                    return DashStyle.DashDotDot;
            }
        }

    }
}
