/*
 * Action holds one named display style: the text and background colours, font, image and a flag
 * for whether the image is a background image. An optional column name ties the style to one
 * column. Expression keeps these styles in a table keyed by actionName.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using RENBEMEX.Controls;
using System.Xml.Serialization;

namespace RENBEMEX.Controls
{
  public class Action
    {
        /// <summary>
        /// This is the key Expression.AddAction stores the action under, so two actions with the
        /// same name replace each other there.
        /// </summary>
        public String actionName;
        public String columnName;
        public ActionType actionType;
        public System.Drawing.Color foreColor;
        public System.Drawing.Color backColor;
        public System.Drawing.Font font;
        public System.Drawing.Image image;
        public bool IsBackImage;

        /// <summary>
        /// This overload leaves columnName null. Use the second constructor when the style must be
        /// tied to one column.
        /// </summary>
        public Action(String actionName, ActionType actionType, System.Drawing.Color foreColor, System.Drawing.Color backColor,System.Drawing.Font font,System.Drawing.Image image,bool IsBackImage)
        {
            this.actionName = actionName;
            this.actionType = actionType;
            this.foreColor = foreColor;
            this.backColor = backColor;
            this.font = font;
            this.image = image;
            this.IsBackImage = IsBackImage;
            return;
        }

        public Action(String actionName,string columnName, ActionType actionType, System.Drawing.Color foreColor, System.Drawing.Color backColor, System.Drawing.Font font, System.Drawing.Image image, bool IsBackImage)
        {
            this.actionName = actionName;
            this.columnName = columnName;
            this.actionType = actionType;
            this.foreColor = foreColor;
            this.backColor = backColor;
            this.font = font;
            this.image = image;
            this.IsBackImage = IsBackImage;
            return;
        }
    }
}
