/*
 * A grid drop-down editor that can hold the text typed into a cell when no list item matched,
 * together with a value a handler may supply for it. When editing of that cell ends, the supplied
 * value is written into the cell and the pending state is dropped.
 */
using System;
using Telerik.WinControls.UI;

namespace CylaLio
{
    class DropDownListAddEditor : RadDropDownListEditor
    {
        /// <summary>
        /// End-edit applies the added value only while this is still the grid's current cell.
        /// </summary>
        protected GridDataCellElement cell;
        /// <summary>
        /// Text is copied from the editor element when the args are built; handlers set Value and
        /// mark ValueAdded.
        /// </summary>
        public class InputValueNotFoundArgs : EventArgs
        {
            protected internal InputValueNotFoundArgs(RadDropDownListEditorElement editorElement)
            {
                EditorElement = editorElement;
                Text = editorElement.Text;
            }

            public RadDropDownListEditorElement EditorElement { get; protected set; }
            public string Text { get; protected set; }
            public object Value { get; set; }
            public bool ValueAdded { get; set; }
        }
        /// <summary>
        /// Non-null while an unmatched input is waiting to be applied or discarded at end-edit.
        /// </summary>
        protected InputValueNotFoundArgs inputValueNotFoundArgs;

        public delegate void InputValueNotFoundHandler(object sender, InputValueNotFoundArgs e);
        public event InputValueNotFoundHandler InputValueNotFound;

        protected void OnCellEndEdit(object sender, GridViewCellEventArgs e)
        {
            if (this.inputValueNotFoundArgs != null)
            {
                // Expects sender to be a GridViewEditManager; the cast result is used without a
                // null check.
                if (cell == (sender as GridViewEditManager).GridViewElement.CurrentCell)
                {
                    if (this.inputValueNotFoundArgs.ValueAdded)
                        e.Row.Cells[e.ColumnIndex].Value = this.inputValueNotFoundArgs.Value;
                }
                
                // Cleared whether or not the value was applied, so old args never reach a later
                // edit.
                this.inputValueNotFoundArgs = null;
            }
        }
    }
}
