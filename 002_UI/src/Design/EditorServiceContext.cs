/*
 * Lets designer code run a property's UITypeEditor outside the property grid, acting as both the
 * editor service and the type descriptor context handed to that editor. EditValue resolves the
 * property and its editor, opens a designer transaction named after the property when an
 * IDesignerHost is available, and brackets the edit with changing and changed notifications. Every
 * service lookup goes through the site of the designer's component. The change service is fetched
 * on first use and then kept.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace UI.Design
{
    /// <summary>
    /// 在设计器中用属性的UITypeEditor编辑属性值，修改经过IComponentChangeService，可以撤销
    /// </summary>
    public class EditorServiceContext : IWindowsFormsEditorService, ITypeDescriptorContext
    {
        private readonly ComponentDesigner designer;
        private readonly object component;
        private readonly PropertyDescriptor property;
        private IComponentChangeService changeService;

        private EditorServiceContext(ComponentDesigner designer, object component, PropertyDescriptor property)
        {
            this.designer = designer;
            this.component = component;
            this.property = property;
        }

        /// <summary>
        /// 用属性的编辑器编辑component的propertyName属性
        /// </summary>
        public static object EditValue(ComponentDesigner designer, object objectToChange, string propertyName)
        {
            // The PropertyDescriptorCollection indexer gives null for an unknown name, so a
            // missing property ends the same way as a property without an editor.
            var property = TypeDescriptor.GetProperties(objectToChange)[propertyName];
            var editor = property == null ? null : property.GetEditor(typeof(UITypeEditor)) as UITypeEditor;
            // A null result can mean no property, no editor, or an editor that itself returned
            // null; callers cannot tell these apart.
            if (editor == null) return null;
            var context = new EditorServiceContext(designer, objectToChange, property);
            var host = context.GetService(typeof(IDesignerHost)) as IDesignerHost;
            // A using block accepts a null resource, so without a host the edit runs with no
            // transaction. If the editor throws, the transaction is disposed without Commit, which
            // cancels it.
            using (var transaction = host == null ? null : host.CreateTransaction(property.DisplayName))
            {
                var oldValue = property.GetValue(objectToChange);
                // 集合在原对象上编辑，所以编辑前后都通知修改服务
                context.OnComponentChanging();
                var newValue = editor.EditValue(context, context, oldValue);
                // This is a reference comparison. An editor that hands back the instance it was
                // given causes no SetValue, and a read-only property is never assigned.
                if (newValue != oldValue && !property.IsReadOnly) property.SetValue(objectToChange, newValue);
                // Old and new values are passed as null, so listeners learn only which member
                // changed.
                context.OnComponentChanged();
                // The commit comes after the changed notification, so both notifications fall
                // inside the transaction.
                if (transaction != null) transaction.Commit();
                return newValue;
            }
        }

        private IComponentChangeService ChangeService
        {
            get
            {
                // If the lookup gives null, nothing is cached, and the lookup is tried again on
                // the next access.
                if (changeService == null) changeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                return changeService;
            }
        }

        public IContainer Container
        {
            // This container comes from the designer's component, not from the edited object.
            get { return designer.Component.Site == null ? null : designer.Component.Site.Container; }
        }

        public object Instance
        {
            get { return component; }
        }

        public PropertyDescriptor PropertyDescriptor
        {
            get { return property; }
        }

        public bool OnComponentChanging()
        {
            if (ChangeService != null) ChangeService.OnComponentChanging(component, property);
            // Always returns true, even when no change service exists, so the editor always goes
            // ahead.
            return true;
        }

        public void OnComponentChanged()
        {
            if (ChangeService != null) ChangeService.OnComponentChanged(component, property, null, null);
        }

        public object GetService(Type serviceType)
        {
            // Answers with itself for these two interfaces, so an editor that asks its provider
            // for the editor service gets this object back.
            if (serviceType == typeof(IWindowsFormsEditorService) || serviceType == typeof(ITypeDescriptorContext)) return this;
            return designer.Component.Site == null ? null : designer.Component.Site.GetService(serviceType);
        }

        public DialogResult ShowDialog(Form dialog)
        {
            var uiService = GetService(typeof(IUIService)) as IUIService;
            // The IUIService lets the designer show the dialog. Without that service, the dialog
            // opens as a plain modal form.
            return uiService != null ? uiService.ShowDialog(dialog) : dialog.ShowDialog();
        }

        public void DropDownControl(Control control)
        {
        }

        public void CloseDropDown()
        {
        }
    }
}
