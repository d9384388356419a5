namespace ClienteActualizaciones
{
    partial class FrmActualizador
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmActualizador));
            this.ttBoton = new System.Windows.Forms.ToolTip(this.components);
            this.btnSalir = new System.Windows.Forms.Button();
            this.btnDescargar = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this.lContenidoDescargado = new System.Windows.Forms.Label();
            this.pbDescargando = new System.Windows.Forms.ProgressBar();
            this.lDescargando = new System.Windows.Forms.Label();
            this.btnCondiciones = new System.Windows.Forms.Button();
            this.cbTerminos = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lDestino = new System.Windows.Forms.Label();
            this.lFuente = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.dgvActualizaciones = new System.Windows.Forms.DataGridView();
            this.lActualizaciones = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tProgressBar = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvActualizaciones)).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSalir
            // 
            this.btnSalir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSalir.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSalir.ForeColor = System.Drawing.Color.Blue;
            this.btnSalir.Image = global::ClienteActualizaciones.Properties.Resources.exit;
            this.btnSalir.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnSalir.Location = new System.Drawing.Point(587, 25);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(108, 70);
            this.btnSalir.TabIndex = 13;
            this.btnSalir.Text = "Salir";
            this.btnSalir.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ttBoton.SetToolTip(this.btnSalir, "Pulsa para descargar las actualizaciones");
            this.btnSalir.UseVisualStyleBackColor = true;
            this.btnSalir.Click += new System.EventHandler(this.btnSalir_Click);
            // 
            // btnDescargar
            // 
            this.btnDescargar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDescargar.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDescargar.ForeColor = System.Drawing.Color.Blue;
            this.btnDescargar.Image = global::ClienteActualizaciones.Properties.Resources.download;
            this.btnDescargar.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnDescargar.Location = new System.Drawing.Point(473, 25);
            this.btnDescargar.Name = "btnDescargar";
            this.btnDescargar.Size = new System.Drawing.Size(108, 70);
            this.btnDescargar.TabIndex = 8;
            this.btnDescargar.Text = "Descargar";
            this.btnDescargar.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.ttBoton.SetToolTip(this.btnDescargar, "Pulsa para descargar las actualizaciones");
            this.btnDescargar.UseVisualStyleBackColor = true;
            this.btnDescargar.Click += new System.EventHandler(this.btnDescargar_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.lContenidoDescargado);
            this.panel1.Controls.Add(this.pbDescargando);
            this.panel1.Controls.Add(this.lDescargando);
            this.panel1.Controls.Add(this.btnCondiciones);
            this.panel1.Controls.Add(this.cbTerminos);
            this.panel1.Controls.Add(this.btnSalir);
            this.panel1.Controls.Add(this.btnDescargar);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 356);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(701, 98);
            this.panel1.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Blue;
            this.label3.Location = new System.Drawing.Point(226, 52);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(241, 16);
            this.label3.TabIndex = 14;
            this.label3.Text = "Descargando ...";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.label3.Visible = false;
            // 
            // lContenidoDescargado
            // 
            this.lContenidoDescargado.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lContenidoDescargado.ForeColor = System.Drawing.Color.Red;
            this.lContenidoDescargado.Location = new System.Drawing.Point(110, 55);
            this.lContenidoDescargado.Name = "lContenidoDescargado";
            this.lContenidoDescargado.Size = new System.Drawing.Size(88, 16);
            this.lContenidoDescargado.TabIndex = 12;
            this.lContenidoDescargado.Text = "label1";
            this.lContenidoDescargado.Visible = false;
            // 
            // pbDescargando
            // 
            this.pbDescargando.Location = new System.Drawing.Point(226, 71);
            this.pbDescargando.Name = "pbDescargando";
            this.pbDescargando.Size = new System.Drawing.Size(241, 21);
            this.pbDescargando.Step = 1;
            this.pbDescargando.TabIndex = 11;
            this.pbDescargando.UseWaitCursor = true;
            this.pbDescargando.Visible = false;
            // 
            // lDescargando
            // 
            this.lDescargando.AutoSize = true;
            this.lDescargando.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lDescargando.ForeColor = System.Drawing.Color.Blue;
            this.lDescargando.Location = new System.Drawing.Point(117, 76);
            this.lDescargando.Name = "lDescargando";
            this.lDescargando.Size = new System.Drawing.Size(103, 16);
            this.lDescargando.TabIndex = 10;
            this.lDescargando.Text = "Descargando ...";
            this.lDescargando.Visible = false;
            // 
            // btnCondiciones
            // 
            this.btnCondiciones.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCondiciones.ForeColor = System.Drawing.Color.Blue;
            this.btnCondiciones.Image = global::ClienteActualizaciones.Properties.Resources.contract1;
            this.btnCondiciones.Location = new System.Drawing.Point(3, 25);
            this.btnCondiciones.Name = "btnCondiciones";
            this.btnCondiciones.Size = new System.Drawing.Size(108, 70);
            this.btnCondiciones.TabIndex = 9;
            this.btnCondiciones.Text = "Información";
            this.btnCondiciones.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCondiciones.UseVisualStyleBackColor = true;
            this.btnCondiciones.Click += new System.EventHandler(this.btnCondiciones_Click);
            // 
            // cbTerminos
            // 
            this.cbTerminos.AutoSize = true;
            this.cbTerminos.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbTerminos.Location = new System.Drawing.Point(5, 3);
            this.cbTerminos.Name = "cbTerminos";
            this.cbTerminos.Size = new System.Drawing.Size(208, 19);
            this.cbTerminos.TabIndex = 7;
            this.cbTerminos.Text = "Acepto los terminos de utilización";
            this.cbTerminos.UseVisualStyleBackColor = true;
            this.cbTerminos.Visible = false;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lDestino);
            this.panel2.Controls.Add(this.lFuente);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(701, 63);
            this.panel2.TabIndex = 5;
            // 
            // lDestino
            // 
            this.lDestino.AutoSize = true;
            this.lDestino.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lDestino.Location = new System.Drawing.Point(70, 37);
            this.lDestino.Name = "lDestino";
            this.lDestino.Size = new System.Drawing.Size(52, 15);
            this.lDestino.TabIndex = 4;
            this.lDestino.Text = "lDestino";
            // 
            // lFuente
            // 
            this.lFuente.AutoSize = true;
            this.lFuente.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lFuente.Location = new System.Drawing.Point(66, 9);
            this.lFuente.Name = "lFuente";
            this.lFuente.Size = new System.Drawing.Size(132, 15);
            this.lFuente.TabIndex = 3;
            this.lFuente.Text = "www.descargas.example";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Destino:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(48, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "Fuente:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.dgvActualizaciones);
            this.groupBox1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.groupBox1.Location = new System.Drawing.Point(3, 14);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(692, 284);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Listado de actualizaciones:";
            // 
            // dgvActualizaciones
            // 
            this.dgvActualizaciones.AllowUserToAddRows = false;
            this.dgvActualizaciones.AllowUserToDeleteRows = false;
            this.dgvActualizaciones.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvActualizaciones.Location = new System.Drawing.Point(6, 19);
            this.dgvActualizaciones.MultiSelect = false;
            this.dgvActualizaciones.Name = "dgvActualizaciones";
            this.dgvActualizaciones.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvActualizaciones.Size = new System.Drawing.Size(680, 256);
            this.dgvActualizaciones.TabIndex = 4;
            // 
            // lActualizaciones
            // 
            this.lActualizaciones.AutoSize = true;
            this.lActualizaciones.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lActualizaciones.Location = new System.Drawing.Point(6, 93);
            this.lActualizaciones.Name = "lActualizaciones";
            this.lActualizaciones.Size = new System.Drawing.Size(207, 15);
            this.lActualizaciones.TabIndex = 0;
            this.lActualizaciones.Text = "Lista de actualizaciones disponibles:";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Controls.Add(this.lActualizaciones);
            this.panel3.Location = new System.Drawing.Point(0, 55);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(3);
            this.panel3.Size = new System.Drawing.Size(701, 302);
            this.panel3.TabIndex = 6;
            // 
            // tProgressBar
            // 
            this.tProgressBar.Interval = 1;
            // 
            // FrmActualizador
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(701, 454);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmActualizador";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Actualizando FenviMex ...";
            this.Load += new System.EventHandler(this.FrmActualizador_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmActualizador_FormClosed);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvActualizaciones)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.ToolTip ttBoton;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ProgressBar pbDescargando;
        private System.Windows.Forms.Label lDescargando;
        private System.Windows.Forms.Button btnCondiciones;
        private System.Windows.Forms.Button btnDescargar;
        private System.Windows.Forms.CheckBox cbTerminos;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lActualizaciones;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.DataGridView dgvActualizaciones;
        private System.Windows.Forms.Label lContenidoDescargado;
        private System.Windows.Forms.Timer tProgressBar;
        private System.Windows.Forms.Button btnSalir;
        private System.Windows.Forms.Label lDestino;
        private System.Windows.Forms.Label lFuente;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label3;
    }
}
