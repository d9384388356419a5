namespace ClienteActualizaciones
{
    partial class FrmLicencia
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tbTerminos = new System.Windows.Forms.TextBox();
            this.btnAceptar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tbTerminos
            // 
            this.tbTerminos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbTerminos.Location = new System.Drawing.Point(12, 12);
            this.tbTerminos.Multiline = true;
            this.tbTerminos.Name = "tbTerminos";
            this.tbTerminos.ReadOnly = true;
            this.tbTerminos.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbTerminos.Size = new System.Drawing.Size(460, 200);
            this.tbTerminos.TabIndex = 0;
            this.tbTerminos.Text = "Términos de utilización\r\n\r\n" +
                "Las actualizaciones se descargan en la carpeta de la aplicación y sustituyen a los archivos del mismo nombre. " +
                "Antes de descargar, guarde su trabajo: la aplicación se cerrará.\r\n\r\n" +
                "Las actualizaciones son para uso exclusivo con los catálogos de los que dispone el usuario.";
            // 
            // btnAceptar
            // 
            this.btnAceptar.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnAceptar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAceptar.ForeColor = System.Drawing.Color.Blue;
            this.btnAceptar.Location = new System.Drawing.Point(364, 222);
            this.btnAceptar.Name = "btnAceptar";
            this.btnAceptar.Size = new System.Drawing.Size(108, 30);
            this.btnAceptar.TabIndex = 1;
            this.btnAceptar.Text = "Aceptar";
            this.btnAceptar.UseVisualStyleBackColor = true;
            // 
            // FrmLicencia
            // 
            this.AcceptButton = this.btnAceptar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 264);
            this.Controls.Add(this.tbTerminos);
            this.Controls.Add(this.btnAceptar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmLicencia";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Información";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TextBox tbTerminos;
        private System.Windows.Forms.Button btnAceptar;
    }
}
