/*
 * Dialog that lists every Form subclass in the executing assembly by full type name, sorted.
 * Choosing one with OK or a double-click creates it through its parameterless constructor, shows
 * it modelessly and closes this dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Teltetia.Gui.Properties;

namespace Teltetia.Gui.Tools
{
    public class ShowADialog : BaseWindowView
    {
        private IContainer components = null;
        private Button _buttonOK;
        private ListBox listBox1;

        public ShowADialog()
        {
            InitializeComponent();
            LoadTypes();

            AttachHandlers();
        }

        private void AttachHandlers()
        {
            _buttonOK.Click += ButtonOKClick;
        }

        private void ComboFormsSelectedIndexChanged(object sender, EventArgs e)
        {
            // OK starts disabled and follows the selection, so ButtonOKClick can use SelectedItem
            // without a null check.
            _buttonOK.Enabled = listBox1.SelectedItem != null;
        }

        private void ButtonOKClick(object sender, EventArgs e)
        {
            // Type.GetType with a name that is not assembly-qualified looks in the calling
            // assembly, which is where LoadTypes found the names. CreateInstance needs a public
            // parameterless constructor and throws otherwise.
            Type type = Type.GetType(listBox1.SelectedItem.ToString());
            Form form = (Form)Activator.CreateInstance(type);
            form.Show();
            Close();
        }

        private void LoadTypes()
        {
            try
            {
                Assembly assembly = Assembly.GetExecutingAssembly();
                List<string> typeNames = new List<string>();
                foreach (Type type in assembly.GetTypes())
                {
                    // IsSubclassOf counts indirect subclasses but not Form itself, so this dialog
                    // appears in its own list.
                    if (type.IsSubclassOf(typeof(Form)))
                    {
                        typeNames.Add(type.ToString());
                    }
                }
                typeNames.Sort();
                listBox1.Items.AddRange(typeNames.ToArray());
            }
            catch (ReflectionTypeLoadException ex)
            {
                // GetTypes fails as a whole when some types cannot load, leaving the list empty.
                // The message gathers each loader error and, for missing files, the binding log.
                StringBuilder sb = new StringBuilder();
                foreach (Exception exSub in ex.LoaderExceptions)
                {
                    sb.AppendLine(exSub.Message);
                    FileNotFoundException exFileNotFound = exSub as FileNotFoundException;
                    if (exFileNotFound != null)
                    {
                        if (!string.IsNullOrEmpty(exFileNotFound.FusionLog))
                        {
                            sb.AppendLine("Fusion Log:");
                            sb.AppendLine(exFileNotFound.FusionLog);
                        }
                    }
                    sb.AppendLine();
                }
                MessageBox.Show(sb.ToString());
            }
        }

        private void OnListBoxDoubleClicked(object sender, EventArgs e)
        {
            // A double-click can arrive with nothing selected, so this path checks for null
            // itself.
            if (listBox1.SelectedItem == null)
            {
                return;
            }
            var type = Type.GetType(listBox1.SelectedItem.ToString());
            Form form = (Form)Activator.CreateInstance(type);
            form.Show();
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the OK button anchored bottom-right and disabled, and the list filling the
        /// rest. The list's selection and double-click handlers are wired here, while OK's click is
        /// wired in AttachHandlers.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ShowADialog));
            _buttonOK = new Button();
            listBox1 = new ListBox();
            SuspendLayout();
            // 
            // _buttonOK
            // 
            _buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            _buttonOK.Enabled = false;
            _buttonOK.Location = new Point(316, 687);
            _buttonOK.Name = "_buttonOK";
            _buttonOK.Size = new Size(91, 22);
            _buttonOK.TabIndex = 1;
            _buttonOK.Text = "IdOK";
            // 
            // listBox1
            // 
            listBox1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listBox1.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            listBox1.FormattingEnabled = true;
            listBox1.Location = new Point(9, 8);
            listBox1.Name = "listBox1";
            listBox1.Size = new Size(398, 667);
            listBox1.TabIndex = 2;
            listBox1.SelectedIndexChanged += new EventHandler(ComboFormsSelectedIndexChanged);
            listBox1.DoubleClick += new EventHandler(OnListBoxDoubleClicked);
            // 
            // ShowADialog
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(419, 721);
            Controls.Add(listBox1);
            Controls.Add(_buttonOK);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ShowADialog";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Show a dialog";
            ResumeLayout(false);
        }
    }
}
