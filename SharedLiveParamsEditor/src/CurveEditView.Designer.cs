namespace Shared.LiveParamsEditor
{
    partial class CurveEditView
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
            Shared.Utils.LinearCurve linearCurve1 = new Shared.Utils.LinearCurve();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CurveEditView));
            this.listBoxCurves = new System.Windows.Forms.ListBox();
            this.curveEditorControl1 = new Shared.LiveParamsEditor.CurveEditorControl();
            this.SuspendLayout();
            // 
            // listBoxCurves
            // 
            this.listBoxCurves.FormattingEnabled = true;
            this.listBoxCurves.Location = new System.Drawing.Point(3, 7);
            this.listBoxCurves.Name = "listBoxCurves";
            this.listBoxCurves.Size = new System.Drawing.Size(320, 121);
            this.listBoxCurves.TabIndex = 1;
            this.listBoxCurves.SelectedIndexChanged += new System.EventHandler(this.listBoxCurves_SelectedIndexChanged);
            // 
            // curveEditorControl1
            // 
            linearCurve1.MaxX = 1F;
            linearCurve1.MaxY = 1F;
            linearCurve1.MinX = 0F;
            linearCurve1.MinY = 0F;
            linearCurve1.Points = new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>();
            this.curveEditorControl1.Curve = linearCurve1;
            this.curveEditorControl1.Location = new System.Drawing.Point(-1, 134);
            this.curveEditorControl1.Name = "curveEditorControl1";
            this.curveEditorControl1.Size = new System.Drawing.Size(324, 413);
            this.curveEditorControl1.TabIndex = 0;
            this.curveEditorControl1.CurveModified += new Shared.LiveParamsEditor.OnCurveEvent(this.curveEditorControl1_CurveModified);
            // 
            // CurveEditView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listBoxCurves);
            this.Controls.Add(this.curveEditorControl1);
            this.Name = "CurveEditView";
            this.Size = new System.Drawing.Size(326, 550);
            this.ResumeLayout(false);

        }

        #endregion

        private CurveEditorControl curveEditorControl1;
        private System.Windows.Forms.ListBox listBoxCurves;
    }
}
