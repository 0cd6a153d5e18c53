namespace Shared.LiveParamsEditor
{
    partial class LiveEditorForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControlCurves = new System.Windows.Forms.TabControl();
            this.tabPageObjects = new System.Windows.Forms.TabPage();
            this.objectEditView1 = new Shared.LiveParamsEditor.ObjectEditView();
            this.tabPageCurves = new System.Windows.Forms.TabPage();
            this.curveEditView1 = new Shared.LiveParamsEditor.CurveEditView();
            this.tabControlCurves.SuspendLayout();
            this.tabPageObjects.SuspendLayout();
            this.tabPageCurves.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlCurves
            // 
            this.tabControlCurves.Controls.Add(this.tabPageObjects);
            this.tabControlCurves.Controls.Add(this.tabPageCurves);
            this.tabControlCurves.Location = new System.Drawing.Point(3, 12);
            this.tabControlCurves.Name = "tabControlCurves";
            this.tabControlCurves.SelectedIndex = 0;
            this.tabControlCurves.Size = new System.Drawing.Size(336, 582);
            this.tabControlCurves.TabIndex = 5;
            // 
            // tabPageObjects
            // 
            this.tabPageObjects.Controls.Add(this.objectEditView1);
            this.tabPageObjects.Location = new System.Drawing.Point(4, 22);
            this.tabPageObjects.Name = "tabPageObjects";
            this.tabPageObjects.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageObjects.Size = new System.Drawing.Size(328, 556);
            this.tabPageObjects.TabIndex = 0;
            this.tabPageObjects.Text = "Objects";
            this.tabPageObjects.UseVisualStyleBackColor = true;
            // 
            // objectEditView1
            // 
            this.objectEditView1.Location = new System.Drawing.Point(-1, 0);
            this.objectEditView1.Name = "objectEditView1";
            this.objectEditView1.Size = new System.Drawing.Size(327, 586);
            this.objectEditView1.TabIndex = 0;
            // 
            // tabPageCurves
            // 
            this.tabPageCurves.Controls.Add(this.curveEditView1);
            this.tabPageCurves.Location = new System.Drawing.Point(4, 22);
            this.tabPageCurves.Name = "tabPageCurves";
            this.tabPageCurves.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCurves.Size = new System.Drawing.Size(328, 556);
            this.tabPageCurves.TabIndex = 1;
            this.tabPageCurves.Text = "Curves";
            this.tabPageCurves.UseVisualStyleBackColor = true;
            // 
            // curveEditView1
            // 
            this.curveEditView1.Location = new System.Drawing.Point(0, 1);
            this.curveEditView1.Name = "curveEditView1";
            this.curveEditView1.Size = new System.Drawing.Size(326, 552);
            this.curveEditView1.TabIndex = 0;
            // 
            // LiveEditorForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(343, 601);
            this.Controls.Add(this.tabControlCurves);
            this.Name = "LiveEditorForm";
            this.Text = "Live Editor";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.LiveEditorForm_FormClosed);
            this.tabControlCurves.ResumeLayout(false);
            this.tabPageObjects.ResumeLayout(false);
            this.tabPageCurves.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControlCurves;
        private System.Windows.Forms.TabPage tabPageObjects;
        private System.Windows.Forms.TabPage tabPageCurves;
        private ObjectEditView objectEditView1;
        private CurveEditView curveEditView1;
    }
}
