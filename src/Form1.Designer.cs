namespace HEX2MIF_Converter
{
    partial class Form1
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором форм Windows

        /// <summary>
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.OpenBtn = new System.Windows.Forms.Button();
            this.ConvertBtn = new System.Windows.Forms.Button();
            this.DataWidthCb = new System.Windows.Forms.ComboBox();
            this.InfoLb = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.XilinxRB = new System.Windows.Forms.RadioButton();
            this.GowinRB = new System.Windows.Forms.RadioButton();
            this.AlteraRB = new System.Windows.Forms.RadioButton();
            this.GW_RSize = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // OpenBtn
            // 
            this.OpenBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.OpenBtn.Location = new System.Drawing.Point(7, 13);
            this.OpenBtn.Name = "OpenBtn";
            this.OpenBtn.Size = new System.Drawing.Size(96, 23);
            this.OpenBtn.TabIndex = 0;
            this.OpenBtn.Text = "Open HEX";
            this.OpenBtn.UseVisualStyleBackColor = true;
            this.OpenBtn.Click += new System.EventHandler(this.OpenBtn_Click);
            // 
            // ConvertBtn
            // 
            this.ConvertBtn.Location = new System.Drawing.Point(8, 52);
            this.ConvertBtn.Name = "ConvertBtn";
            this.ConvertBtn.Size = new System.Drawing.Size(95, 23);
            this.ConvertBtn.TabIndex = 1;
            this.ConvertBtn.Text = "Convert";
            this.ConvertBtn.UseVisualStyleBackColor = true;
            this.ConvertBtn.Click += new System.EventHandler(this.ConvertBtn_Click);
            // 
            // DataWidthCb
            // 
            this.DataWidthCb.FormattingEnabled = true;
            this.DataWidthCb.Items.AddRange(new object[] {
            "8",
            "16",
            "32",
            "64"});
            this.DataWidthCb.Location = new System.Drawing.Point(222, 6);
            this.DataWidthCb.Name = "DataWidthCb";
            this.DataWidthCb.Size = new System.Drawing.Size(57, 24);
            this.DataWidthCb.TabIndex = 3;
            this.DataWidthCb.Text = "8";
            // 
            // InfoLb
            // 
            this.InfoLb.AutoSize = true;
            this.InfoLb.Location = new System.Drawing.Point(13, 136);
            this.InfoLb.Name = "InfoLb";
            this.InfoLb.Size = new System.Drawing.Size(95, 16);
            this.InfoLb.TabIndex = 4;
            this.InfoLb.Text = "Open HEX File";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(144, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Data width";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.XilinxRB);
            this.panel1.Controls.Add(this.GowinRB);
            this.panel1.Controls.Add(this.AlteraRB);
            this.panel1.Location = new System.Drawing.Point(134, 70);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(147, 93);
            this.panel1.TabIndex = 6;
            // 
            // XilinxRB
            // 
            this.XilinxRB.AutoSize = true;
            this.XilinxRB.Location = new System.Drawing.Point(13, 66);
            this.XilinxRB.Name = "XilinxRB";
            this.XilinxRB.Size = new System.Drawing.Size(100, 20);
            this.XilinxRB.TabIndex = 2;
            this.XilinxRB.TabStop = true;
            this.XilinxRB.Text = "Xilinx (*.coe)";
            this.XilinxRB.UseVisualStyleBackColor = true;
            // 
            // GowinRB
            // 
            this.GowinRB.AutoSize = true;
            this.GowinRB.Location = new System.Drawing.Point(13, 35);
            this.GowinRB.Name = "GowinRB";
            this.GowinRB.Size = new System.Drawing.Size(98, 20);
            this.GowinRB.TabIndex = 1;
            this.GowinRB.Text = "Gowin (*.mi)";
            this.GowinRB.UseVisualStyleBackColor = true;
            // 
            // AlteraRB
            // 
            this.AlteraRB.AutoSize = true;
            this.AlteraRB.Checked = true;
            this.AlteraRB.Location = new System.Drawing.Point(13, 4);
            this.AlteraRB.Name = "AlteraRB";
            this.AlteraRB.Size = new System.Drawing.Size(99, 20);
            this.AlteraRB.TabIndex = 0;
            this.AlteraRB.TabStop = true;
            this.AlteraRB.Text = "Altera (*.mif)";
            this.AlteraRB.UseVisualStyleBackColor = true;
            // 
            // GW_RSize
            // 
            this.GW_RSize.Location = new System.Drawing.Point(211, 36);
            this.GW_RSize.Name = "GW_RSize";
            this.GW_RSize.Size = new System.Drawing.Size(68, 22);
            this.GW_RSize.TabIndex = 7;
            this.GW_RSize.Text = "4096";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(124, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(67, 16);
            this.label1.TabIndex = 8;
            this.label1.Text = "ROM Size";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(287, 168);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.GW_RSize);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.InfoLb);
            this.Controls.Add(this.DataWidthCb);
            this.Controls.Add(this.ConvertBtn);
            this.Controls.Add(this.OpenBtn);
            this.Name = "Form1";
            this.Text = "HEX2MIF";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button OpenBtn;
        private System.Windows.Forms.Button ConvertBtn;
        private System.Windows.Forms.ComboBox DataWidthCb;
        private System.Windows.Forms.Label InfoLb;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton GowinRB;
        private System.Windows.Forms.RadioButton AlteraRB;
        private System.Windows.Forms.RadioButton XilinxRB;
        private System.Windows.Forms.TextBox GW_RSize; 
        private System.Windows.Forms.Label label1;
    }
}
