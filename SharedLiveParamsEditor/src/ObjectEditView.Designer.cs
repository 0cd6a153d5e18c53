namespace Shared.LiveParamsEditor
{
    partial class ObjectEditView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.listBoxRegisteredObjects = new System.Windows.Forms.ListBox();
            this.propertyGridSelObj = new System.Windows.Forms.PropertyGrid();
            this.buttonSaveToFile = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listBoxRegisteredObjects
            // 
            this.listBoxRegisteredObjects.FormattingEnabled = true;
            this.listBoxRegisteredObjects.Location = new System.Drawing.Point(3, 5);
            this.listBoxRegisteredObjects.Name = "listBoxRegisteredObjects";
            this.listBoxRegisteredObjects.Size = new System.Drawing.Size(319, 121);
            this.listBoxRegisteredObjects.TabIndex = 3;
            this.listBoxRegisteredObjects.SelectedIndexChanged += new System.EventHandler(this.listBoxRegisteredObjects_SelectedIndexChanged);
            // 
            // propertyGridSelObj
            // 
            this.propertyGridSelObj.Location = new System.Drawing.Point(3, 132);
            this.propertyGridSelObj.Name = "propertyGridSelObj";
            this.propertyGridSelObj.Size = new System.Drawing.Size(319, 385);
            this.propertyGridSelObj.TabIndex = 2;
            this.propertyGridSelObj.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridSelObj_PropertyValueChanged);
            // 
            // buttonSaveToFile
            // 
            this.buttonSaveToFile.Location = new System.Drawing.Point(3, 523);
            this.buttonSaveToFile.Name = "buttonSaveToFile";
            this.buttonSaveToFile.Size = new System.Drawing.Size(133, 23);
            this.buttonSaveToFile.TabIndex = 4;
            this.buttonSaveToFile.Text = "Save Object to File...";
            this.buttonSaveToFile.UseVisualStyleBackColor = true;
            this.buttonSaveToFile.Click += new System.EventHandler(this.buttonSaveToFile_Click);
            // 
            // ObjectEditView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonSaveToFile);
            this.Controls.Add(this.listBoxRegisteredObjects);
            this.Controls.Add(this.propertyGridSelObj);
            this.Name = "ObjectEditView";
            this.Size = new System.Drawing.Size(327, 550);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox listBoxRegisteredObjects;
        private System.Windows.Forms.PropertyGrid propertyGridSelObj;
        private System.Windows.Forms.Button buttonSaveToFile;
    }
}
