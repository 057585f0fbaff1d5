/*
 * Adds design-time support for ListControl. The designer reports the control's Columns as its
 * associated components. It also builds one action list on first request, whose only item calls
 * EditColumns to open an editor on the Columns property through EditorServiceContext.EditValue.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using UI.CustomControls;

namespace UI.Design
{
    class ListControlActionList : DesignerActionList
    {
        ListControlDesigner _designer;

        public ListControlActionList(ListControlDesigner designer)
            : base(designer.Component)
        {
            _designer = designer;
        }

        public void EditColumns()
        {
            EditorServiceContext.EditValue(_designer, Component, "Columns");
        }

        public override DesignerActionItemCollection GetSortedActionItems()
        {
            // The method is looked up by the name "EditColumns", so it must stay public under that
            // name; true also lists the item as a designer verb.
            return new DesignerActionItemCollection
            {
                new DesignerActionMethodItem(this, "EditColumns", "编辑列", null, null, true)
            };
        }
    }

    public class ListControlDesigner : ControlDesigner
    {
        public override ICollection AssociatedComponents
        {
            get
            {
                CustomControls.ListControl control = Control as CustomControls.ListControl;

                if (control != null)
                {
                    // The columns are treated as part of the control when it is copied or deleted
                    // at design time.
                    return control.Columns;
                }

                return base.AssociatedComponents;
            }
        }

        DesignerActionListCollection _actionLists;

        public override DesignerActionListCollection ActionLists
        {
            get
            {
                if (_actionLists == null)
                {
                    _actionLists = new DesignerActionListCollection();
                    _actionLists.Add(new ListControlActionList(this));
                }

                return _actionLists; 
            }
        }
    }
}
