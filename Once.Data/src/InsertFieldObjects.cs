/*
 * Holds the styling and layout of one insert-form field: spans, size, casing, tooltip, and one
 * serializable style object for each kind of control it may be drawn as. A field initializer
 * creates every nested style object, so none is null on a new instance, though the setters accept
 * null. The constructor then adds an internal footer-help label style with a 6-point SmallFonts
 * font on a transparent background.
 */
using System;
using System.Drawing;
using System.Windows.Forms; 
using Once.Lib;

namespace Once.Data
{    
    [Serializable()]
    public class InsertFieldObjects
    {
        #region Campos
        /// <summary>
        /// The defaults describe a control 250 wide and 19 high, spanning one column and one row,
        /// with no style name, tooltip or replacement character.
        /// </summary>
        string styleName = "";
        int colSpan = 1;
        int rowSpan = 1;
        string toolTip = "";
        int height = 19;
        int width = 250;

        
        
        InputCase inputCasing = InputCase.NA;
        string spaceChangeCharacter = "";


        //Label
        SerializableLabel label = new SerializableLabel();

        //Text
        SerializableText textCtr = new SerializableText();

        //Combos
        SerializableCombo combo = new SerializableCombo();

        //Check
        SerializableCheck check = new SerializableCheck();

        //Radio
        SerializableRadio radio = new SerializableRadio();

        //Date
        SerializableDateTime dateTime = new SerializableDateTime();

        #endregion
        #region getset
        public string StyleName
        {
            get { return styleName; }
            set { styleName = value; }
        }
        public int ColSpan
        {
            get { return colSpan; }
            set { colSpan = value; }
        }
        public int RowSpan
        {
            get { return rowSpan; }
            set { rowSpan = value; }
        }

        /// <summary>
        /// This property is internal, so only this assembly reads or replaces the footer-help
        /// style. Its backing field is declared below the properties and has no NonSerialized mark,
        /// so it is serialized with the rest.
        /// </summary>
        internal SerializableLabel HelpFootLabelStyle
        {
            get { return helpFootLabelStyle; }
            set { helpFootLabelStyle = value; }
        }
        

        /// <summary>
        /// Mensaje a mostrar como ToolTip, permite campos dinámicos (system.strings o nombres de campos)
        /// </summary>
        public string ToolTip
        {
            get { return toolTip; }
            set { toolTip = value; }
        }
        public int Height
        {
            get { return height; }
            set { height = value; }
        }
        public int Width
        {
            get { return width; }
            set { width = value; }
        }

        public InputCase InputCasing
        {
            get { return inputCasing; }
            set { inputCasing = value; }
        }

        public string SpaceChangeCharacter
        {
            get { return spaceChangeCharacter; }
            set { spaceChangeCharacter = value; }
        }

       
                       


        //Label
        public SerializableLabel Label
        {
            get { return label; }
            set { label = value; }
        }

        //Text
        public SerializableText TextCtr
        {
            get { return textCtr; }
            set { textCtr = value; }
        }

        //Combo
        public SerializableCombo Combo
        {
            get { return combo; }
            set { combo = value; }
        }

        //Check
        public SerializableCheck Check
        {
            get { return check; }
            set { check = value; }
        }

        //Radio
        public SerializableRadio Radio
        {
            get { return radio; }
            set { radio = value; }
        }

        //Date
        public SerializableDateTime DateTime
        {
            get { return dateTime; }
            set { dateTime = value; }
        }

        #endregion

        SerializableLabel helpFootLabelStyle;

        /// <summary>
        /// Field initializers have already run when this body executes, so only the help style
        /// needs building here.
        /// </summary>
        public InsertFieldObjects()
        {
            this.HelpFootLabelStyle = new SerializableLabel();
            this.HelpFootLabelStyle.Font = new Font("SmallFonts", 6, FontStyle.Regular);
            this.HelpFootLabelStyle.BackColor = Color.Transparent;

        }
    }
}
