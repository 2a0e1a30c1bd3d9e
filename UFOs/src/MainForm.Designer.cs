namespace UFOs
{
    partial class MainForm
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
            this.pbMainField = new System.Windows.Forms.PictureBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.rbTargetMove = new System.Windows.Forms.RadioButton();
            this.rbStandTargetShoot = new System.Windows.Forms.RadioButton();
            this.rbMoveTargetShoot = new System.Windows.Forms.RadioButton();
            this.rbBattle = new System.Windows.Forms.RadioButton();
            this.cbDebugInfo = new System.Windows.Forms.CheckBox();
            this.btnLoadPlugin = new System.Windows.Forms.Button();
            this.listPlugins1 = new System.Windows.Forms.ListBox();
            this.listPlugins2 = new System.Windows.Forms.ListBox();
            this.lblPlugins1 = new System.Windows.Forms.Label();
            this.lblPlugins2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbMainField)).BeginInit();
            this.SuspendLayout();
            // 
            // pbMainField
            // 
            this.pbMainField.Location = new System.Drawing.Point(12, 12);
            this.pbMainField.Name = "pbMainField";
            this.pbMainField.Size = new System.Drawing.Size(600, 600);
            this.pbMainField.TabIndex = 0;
            this.pbMainField.TabStop = false;
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(631, 104);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(75, 23);
            this.btnReset.TabIndex = 1;
            this.btnReset.Text = "Сброс";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // rbTargetMove
            // 
            this.rbTargetMove.AutoSize = true;
            this.rbTargetMove.Checked = true;
            this.rbTargetMove.Location = new System.Drawing.Point(631, 12);
            this.rbTargetMove.Name = "rbTargetMove";
            this.rbTargetMove.Size = new System.Drawing.Size(130, 17);
            this.rbTargetMove.TabIndex = 2;
            this.rbTargetMove.TabStop = true;
            this.rbTargetMove.Text = "Движение к мишени";
            this.rbTargetMove.UseVisualStyleBackColor = true;
            this.rbTargetMove.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbStandTargetShoot
            // 
            this.rbStandTargetShoot.AutoSize = true;
            this.rbStandTargetShoot.Location = new System.Drawing.Point(631, 35);
            this.rbStandTargetShoot.Name = "rbStandTargetShoot";
            this.rbStandTargetShoot.Size = new System.Drawing.Size(214, 17);
            this.rbStandTargetShoot.TabIndex = 3;
            this.rbStandTargetShoot.TabStop = true;
            this.rbStandTargetShoot.Text = "Стрельба по неподвижным мишеням";
            this.rbStandTargetShoot.UseVisualStyleBackColor = true;
            // 
            // rbMoveTargetShoot
            // 
            this.rbMoveTargetShoot.AutoSize = true;
            this.rbMoveTargetShoot.Location = new System.Drawing.Point(631, 58);
            this.rbMoveTargetShoot.Name = "rbMoveTargetShoot";
            this.rbMoveTargetShoot.Size = new System.Drawing.Size(208, 17);
            this.rbMoveTargetShoot.TabIndex = 4;
            this.rbMoveTargetShoot.TabStop = true;
            this.rbMoveTargetShoot.Text = "Стрельба по движущимся мишеням";
            this.rbMoveTargetShoot.UseVisualStyleBackColor = true;
            this.rbMoveTargetShoot.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // rbBattle
            // 
            this.rbBattle.AutoSize = true;
            this.rbBattle.Location = new System.Drawing.Point(631, 81);
            this.rbBattle.Name = "rbBattle";
            this.rbBattle.Size = new System.Drawing.Size(113, 17);
            this.rbBattle.TabIndex = 5;
            this.rbBattle.TabStop = true;
            this.rbBattle.Text = "Бой двух тарелок";
            this.rbBattle.UseVisualStyleBackColor = true;
            this.rbBattle.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // cbDebugInfo
            // 
            this.cbDebugInfo.AutoSize = true;
            this.cbDebugInfo.Location = new System.Drawing.Point(736, 108);
            this.cbDebugInfo.Name = "cbDebugInfo";
            this.cbDebugInfo.Size = new System.Drawing.Size(78, 17);
            this.cbDebugInfo.TabIndex = 6;
            this.cbDebugInfo.Text = "Debug info";
            this.cbDebugInfo.UseVisualStyleBackColor = true;
            this.cbDebugInfo.CheckedChanged += new System.EventHandler(this.cbDebugInfo_CheckedChanged);
            // 
            // btnLoadPlugin
            // 
            this.btnLoadPlugin.Location = new System.Drawing.Point(618, 329);
            this.btnLoadPlugin.Name = "btnLoadPlugin";
            this.btnLoadPlugin.Size = new System.Drawing.Size(227, 23);
            this.btnLoadPlugin.TabIndex = 7;
            this.btnLoadPlugin.Text = "Загрузить DLL";
            this.btnLoadPlugin.UseVisualStyleBackColor = true;
            this.btnLoadPlugin.Click += new System.EventHandler(this.btnLoadPlugin_Click);
            // 
            // listPlugins1
            // 
            this.listPlugins1.FormattingEnabled = true;
            this.listPlugins1.Location = new System.Drawing.Point(618, 150);
            this.listPlugins1.Name = "listPlugins1";
            this.listPlugins1.Size = new System.Drawing.Size(109, 173);
            this.listPlugins1.TabIndex = 9;
            // 
            // listPlugins2
            // 
            this.listPlugins2.FormattingEnabled = true;
            this.listPlugins2.Location = new System.Drawing.Point(736, 150);
            this.listPlugins2.Name = "listPlugins2";
            this.listPlugins2.Size = new System.Drawing.Size(109, 173);
            this.listPlugins2.TabIndex = 10;
            // 
            // lblPlugins1
            // 
            this.lblPlugins1.AutoSize = true;
            this.lblPlugins1.Location = new System.Drawing.Point(618, 134);
            this.lblPlugins1.Name = "lblPlugins1";
            this.lblPlugins1.Size = new System.Drawing.Size(107, 13);
            this.lblPlugins1.TabIndex = 11;
            this.lblPlugins1.Text = "DLL #1 (салатовый)";
            // 
            // lblPlugins2
            // 
            this.lblPlugins2.AutoSize = true;
            this.lblPlugins2.Location = new System.Drawing.Point(738, 134);
            this.lblPlugins2.Name = "lblPlugins2";
            this.lblPlugins2.Size = new System.Drawing.Size(110, 13);
            this.lblPlugins2.TabIndex = 12;
            this.lblPlugins2.Text = "DLL #2 (оранжевый)";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(851, 624);
            this.Controls.Add(this.lblPlugins2);
            this.Controls.Add(this.lblPlugins1);
            this.Controls.Add(this.listPlugins2);
            this.Controls.Add(this.listPlugins1);
            this.Controls.Add(this.btnLoadPlugin);
            this.Controls.Add(this.cbDebugInfo);
            this.Controls.Add(this.rbBattle);
            this.Controls.Add(this.rbMoveTargetShoot);
            this.Controls.Add(this.rbStandTargetShoot);
            this.Controls.Add(this.rbTargetMove);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.pbMainField);
            this.Name = "MainForm";
            this.Text = "UFOs";
            ((System.ComponentModel.ISupportInitialize)(this.pbMainField)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pbMainField;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.RadioButton rbTargetMove;
        private System.Windows.Forms.RadioButton rbStandTargetShoot;
        private System.Windows.Forms.RadioButton rbMoveTargetShoot;
        private System.Windows.Forms.RadioButton rbBattle;
        private System.Windows.Forms.CheckBox cbDebugInfo;
        private System.Windows.Forms.Button btnLoadPlugin;
        private System.Windows.Forms.ListBox listPlugins1;
        private System.Windows.Forms.ListBox listPlugins2;
        private System.Windows.Forms.Label lblPlugins1;
        private System.Windows.Forms.Label lblPlugins2;
    }
}
