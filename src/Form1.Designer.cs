namespace PadaSnieg
{
partial class Form1
{
    /// <summary>
    /// Wymagana zmienna projektanta.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Wyczyść wszystkie używane zasoby.
    /// </summary>
    /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Kod generowany przez Projektanta formularzy systemu Windows

    /// <summary>
    /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
    /// jej zawartości w edytorze kodu.
    /// </summary>
    private void InitializeComponent()
    {
            this.bkgSnieg = new System.ComponentModel.BackgroundWorker();
            this.btnDzien = new System.Windows.Forms.Button();
            this.btnNoc = new System.Windows.Forms.Button();
            this.bkgDzienNoc = new System.ComponentModel.BackgroundWorker();
            this.bkgMiganie = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // bkgSnieg
            // 
            this.bkgSnieg.WorkerSupportsCancellation = true;
            this.bkgSnieg.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkgSnieg_DoWork);
            // 
            // btnDzien
            // 
            this.btnDzien.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnDzien.Location = new System.Drawing.Point(13, 382);
            this.btnDzien.Name = "btnDzien";
            this.btnDzien.Size = new System.Drawing.Size(75, 23);
            this.btnDzien.TabIndex = 0;
            this.btnDzien.Text = "Dzień";
            this.btnDzien.UseVisualStyleBackColor = true;
            this.btnDzien.Click += new System.EventHandler(this.btnDzien_Click);
            // 
            // btnNoc
            // 
            this.btnNoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNoc.Location = new System.Drawing.Point(596, 382);
            this.btnNoc.Name = "btnNoc";
            this.btnNoc.Size = new System.Drawing.Size(75, 23);
            this.btnNoc.TabIndex = 1;
            this.btnNoc.Text = "Noc";
            this.btnNoc.UseVisualStyleBackColor = true;
            this.btnNoc.Click += new System.EventHandler(this.btnNoc_Click);
            // 
            // bkgDzienNoc
            // 
            this.bkgDzienNoc.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkgDzienNoc_DoWork);
            // 
            // bkgMiganie
            // 
            this.bkgMiganie.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bkgMiganie_DoWork);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(683, 417);
            this.Controls.Add(this.btnNoc);
            this.Controls.Add(this.btnDzien);
            this.Name = "Form1";
            this.Text = "Święta, święta";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Form1_Paint);
            this.ResumeLayout(false);

    }

    #endregion

    private System.ComponentModel.BackgroundWorker bkgSnieg;
    private System.Windows.Forms.Button btnDzien;
    private System.Windows.Forms.Button btnNoc;
    private System.ComponentModel.BackgroundWorker bkgDzienNoc;
    private System.ComponentModel.BackgroundWorker bkgMiganie;
}
}
