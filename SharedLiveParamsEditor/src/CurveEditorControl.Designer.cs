namespace Shared.LiveParamsEditor
{
    partial class CurveEditorControl
    {
        /// <summary> 
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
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
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            Shared.Utils.LinearCurve linearCurve1 = new Shared.Utils.LinearCurve();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CurveEditorControl));
            this.buttonAddPoint = new System.Windows.Forms.Button();
            this.buttonRemovePoint = new System.Windows.Forms.Button();
            this.listBoxPoints = new System.Windows.Forms.ListBox();
            this.textBoxMaxX = new System.Windows.Forms.TextBox();
            this.textBoxMinX = new System.Windows.Forms.TextBox();
            this.textBoxMaxY = new System.Windows.Forms.TextBox();
            this.textBoxMinY = new System.Windows.Forms.TextBox();
            this.labelMinX = new System.Windows.Forms.Label();
            this.labelMaxX = new System.Windows.Forms.Label();
            this.labelMinY = new System.Windows.Forms.Label();
            this.labelMaxY = new System.Windows.Forms.Label();
            this.curveViewControl1 = new Shared.LiveParamsEditor.CurveViewControl();
            ((System.ComponentModel.ISupportInitialize)(this.curveViewControl1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonAddPoint
            // 
            this.buttonAddPoint.Location = new System.Drawing.Point(3, 261);
            this.buttonAddPoint.Name = "buttonAddPoint";
            this.buttonAddPoint.Size = new System.Drawing.Size(116, 23);
            this.buttonAddPoint.TabIndex = 1;
            this.buttonAddPoint.Text = "Add Point...";
            this.buttonAddPoint.UseVisualStyleBackColor = true;
            this.buttonAddPoint.Click += new System.EventHandler(this.buttonAddPoint_Click);
            // 
            // buttonRemovePoint
            // 
            this.buttonRemovePoint.Enabled = false;
            this.buttonRemovePoint.Location = new System.Drawing.Point(3, 290);
            this.buttonRemovePoint.Name = "buttonRemovePoint";
            this.buttonRemovePoint.Size = new System.Drawing.Size(116, 23);
            this.buttonRemovePoint.TabIndex = 1;
            this.buttonRemovePoint.Text = "Remove Point";
            this.buttonRemovePoint.UseVisualStyleBackColor = true;
            this.buttonRemovePoint.Click += new System.EventHandler(this.buttonRemovePoint_Click);
            // 
            // listBoxPoints
            // 
            this.listBoxPoints.FormattingEnabled = true;
            this.listBoxPoints.Location = new System.Drawing.Point(125, 261);
            this.listBoxPoints.Name = "listBoxPoints";
            this.listBoxPoints.Size = new System.Drawing.Size(196, 147);
            this.listBoxPoints.TabIndex = 2;
            this.listBoxPoints.SelectedIndexChanged += new System.EventHandler(this.listBoxPoints_SelectedIndexChanged);
            // 
            // textBoxMaxX
            // 
            this.textBoxMaxX.Location = new System.Drawing.Point(65, 339);
            this.textBoxMaxX.Name = "textBoxMaxX";
            this.textBoxMaxX.Size = new System.Drawing.Size(54, 20);
            this.textBoxMaxX.TabIndex = 3;
            this.textBoxMaxX.Text = "1";
            this.textBoxMaxX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxMaxX.TextChanged += new System.EventHandler(this.textBoxMaxX_TextChanged);
            // 
            // textBoxMinX
            // 
            this.textBoxMinX.Location = new System.Drawing.Point(3, 339);
            this.textBoxMinX.Name = "textBoxMinX";
            this.textBoxMinX.Size = new System.Drawing.Size(54, 20);
            this.textBoxMinX.TabIndex = 3;
            this.textBoxMinX.Text = "0";
            this.textBoxMinX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxMinX.TextChanged += new System.EventHandler(this.textBoxMinX_TextChanged);
            // 
            // textBoxMaxY
            // 
            this.textBoxMaxY.Location = new System.Drawing.Point(65, 388);
            this.textBoxMaxY.Name = "textBoxMaxY";
            this.textBoxMaxY.Size = new System.Drawing.Size(54, 20);
            this.textBoxMaxY.TabIndex = 3;
            this.textBoxMaxY.Text = "1";
            this.textBoxMaxY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxMaxY.TextChanged += new System.EventHandler(this.textBoxMaxY_TextChanged);
            // 
            // textBoxMinY
            // 
            this.textBoxMinY.Location = new System.Drawing.Point(3, 388);
            this.textBoxMinY.Name = "textBoxMinY";
            this.textBoxMinY.Size = new System.Drawing.Size(54, 20);
            this.textBoxMinY.TabIndex = 3;
            this.textBoxMinY.Text = "0";
            this.textBoxMinY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxMinY.TextChanged += new System.EventHandler(this.textBoxMinY_TextChanged);
            // 
            // labelMinX
            // 
            this.labelMinX.AutoSize = true;
            this.labelMinX.Location = new System.Drawing.Point(3, 322);
            this.labelMinX.Name = "labelMinX";
            this.labelMinX.Size = new System.Drawing.Size(31, 13);
            this.labelMinX.TabIndex = 4;
            this.labelMinX.Text = "MinX";
            // 
            // labelMaxX
            // 
            this.labelMaxX.AutoSize = true;
            this.labelMaxX.Location = new System.Drawing.Point(62, 322);
            this.labelMaxX.Name = "labelMaxX";
            this.labelMaxX.Size = new System.Drawing.Size(34, 13);
            this.labelMaxX.TabIndex = 4;
            this.labelMaxX.Text = "MaxX";
            // 
            // labelMinY
            // 
            this.labelMinY.AutoSize = true;
            this.labelMinY.Location = new System.Drawing.Point(3, 371);
            this.labelMinY.Name = "labelMinY";
            this.labelMinY.Size = new System.Drawing.Size(31, 13);
            this.labelMinY.TabIndex = 4;
            this.labelMinY.Text = "MinY";
            // 
            // labelMaxY
            // 
            this.labelMaxY.AutoSize = true;
            this.labelMaxY.Location = new System.Drawing.Point(62, 371);
            this.labelMaxY.Name = "labelMaxY";
            this.labelMaxY.Size = new System.Drawing.Size(34, 13);
            this.labelMaxY.TabIndex = 4;
            this.labelMaxY.Text = "MaxY";
            // 
            // curveViewControl1
            // 
            linearCurve1.MaxX = 1F;
            linearCurve1.MaxY = 1F;
            linearCurve1.MinX = 0F;
            linearCurve1.MinY = 0F;
            linearCurve1.Points = new System.Collections.Generic.List<Microsoft.Xna.Framework.Vector2>();
            this.curveViewControl1.Curve = linearCurve1;
            this.curveViewControl1.Location = new System.Drawing.Point(3, 3);
            this.curveViewControl1.Name = "curveViewControl1";
            this.curveViewControl1.SelectedPointIndex = -1;
            this.curveViewControl1.Size = new System.Drawing.Size(318, 252);
            this.curveViewControl1.TabIndex = 0;
            this.curveViewControl1.TabStop = false;
            this.curveViewControl1.PointSelected += new Shared.LiveParamsEditor.OnCurveEvent(this.curveViewControl1_PointSelected);
            this.curveViewControl1.PointModified += new Shared.LiveParamsEditor.OnCurveEvent(this.curveViewControl1_PointModified);
            // 
            // CurveEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelMaxY);
            this.Controls.Add(this.labelMaxX);
            this.Controls.Add(this.labelMinY);
            this.Controls.Add(this.labelMinX);
            this.Controls.Add(this.textBoxMinY);
            this.Controls.Add(this.textBoxMaxY);
            this.Controls.Add(this.textBoxMinX);
            this.Controls.Add(this.textBoxMaxX);
            this.Controls.Add(this.listBoxPoints);
            this.Controls.Add(this.buttonRemovePoint);
            this.Controls.Add(this.buttonAddPoint);
            this.Controls.Add(this.curveViewControl1);
            this.Name = "CurveEditorControl";
            this.Size = new System.Drawing.Size(324, 413);
            ((System.ComponentModel.ISupportInitialize)(this.curveViewControl1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private CurveViewControl curveViewControl1;
        private System.Windows.Forms.Button buttonAddPoint;
        private System.Windows.Forms.Button buttonRemovePoint;
        private System.Windows.Forms.ListBox listBoxPoints;
        private System.Windows.Forms.TextBox textBoxMaxX;
        private System.Windows.Forms.TextBox textBoxMinX;
        private System.Windows.Forms.TextBox textBoxMaxY;
        private System.Windows.Forms.TextBox textBoxMinY;
        private System.Windows.Forms.Label labelMinX;
        private System.Windows.Forms.Label labelMaxX;
        private System.Windows.Forms.Label labelMinY;
        private System.Windows.Forms.Label labelMaxY;

    }
}
