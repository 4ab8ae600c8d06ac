namespace RalraNor.Gear
{
	partial class FormCYGDefine
	{
        private void InitializeComponentPart5()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCYGDefine));

            // 
            // lblCYGHelixMeasStartZCoord
            // 
            this.errorProvider.SetIconPadding(this.lblCYGHelixMeasStartZCoord, ((int)(resources.GetObject("lblCYGHelixMeasStartZCoord.IconPadding"))));
            this.lblCYGHelixMeasStartZCoord.Name = "lblCYGHelixMeasStartZCoord";
            this.toolTip.SetToolTip(this.lblCYGHelixMeasStartZCoord, resources.GetString("lblCYGHelixMeasStartZCoord.ToolTip"));
            // 
            // chkCYGHelixMeasureNow
            // 
            resources.ApplyResources(this.chkCYGHelixMeasureNow, "chkCYGHelixMeasureNow");
            this.errorProvider.SetError(this.chkCYGHelixMeasureNow, resources.GetString("chkCYGHelixMeasureNow.Error"));
            this.errorProvider.SetIconAlignment(this.chkCYGHelixMeasureNow, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkCYGHelixMeasureNow.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkCYGHelixMeasureNow, ((int)(resources.GetObject("chkCYGHelixMeasureNow.IconPadding"))));
            this.chkCYGHelixMeasureNow.Name = "chkCYGHelixMeasureNow";
            this.toolTip.SetToolTip(this.chkCYGHelixMeasureNow, resources.GetString("chkCYGHelixMeasureNow.ToolTip"));
            this.chkCYGHelixMeasureNow.CheckedChanged += new System.EventHandler(this.chkCYGHelixMeasureNow_CheckedChanged);
            // 
            // tabPageTipRoot
            // 
            resources.ApplyResources(this.tabPageTipRoot, "tabPageTipRoot");
            this.tabPageTipRoot.Controls.Add(this.btnDefParamsTipRootCir);
            this.tabPageTipRoot.Controls.Add(this.picCYGTipRootCircleInner);
            this.tabPageTipRoot.Controls.Add(this.picCYGTipRootCircle);
            this.tabPageTipRoot.Controls.Add(this.chkCYGTipRootMeasureNow);
            this.tabPageTipRoot.Controls.Add(this.grpCYGRootCircleMeasParams);
            this.tabPageTipRoot.Controls.Add(this.grpCYGTipCircleMeasParams);
            this.tabPageTipRoot.Name = "tabPageTipRoot";
            this.toolTip.SetToolTip(this.tabPageTipRoot, resources.GetString("tabPageTipRoot.ToolTip"));
            this.tabPageTipRoot.UseVisualStyleBackColor = true;
            // 
            // btnDefParamsTipRootCir
            // 
            resources.ApplyResources(this.btnDefParamsTipRootCir, "btnDefParamsTipRootCir");
            this.errorProvider.SetError(this.btnDefParamsTipRootCir, resources.GetString("btnDefParamsTipRootCir.Error"));
            this.errorProvider.SetIconAlignment(this.btnDefParamsTipRootCir, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnDefParamsTipRootCir.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.btnDefParamsTipRootCir, ((int)(resources.GetObject("btnDefParamsTipRootCir.IconPadding"))));
            this.btnDefParamsTipRootCir.Name = "btnDefParamsTipRootCir";
            this.toolTip.SetToolTip(this.btnDefParamsTipRootCir, resources.GetString("btnDefParamsTipRootCir.ToolTip"));
            this.btnDefParamsTipRootCir.UseVisualStyleBackColor = true;
            this.btnDefParamsTipRootCir.Click += new System.EventHandler(this.btnDefParamsTipRootCir_Click);
            // 
            // picCYGTipRootCircleInner
            // 
            resources.ApplyResources(this.picCYGTipRootCircleInner, "picCYGTipRootCircleInner");
            this.picCYGTipRootCircleInner.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.errorProvider.SetError(this.picCYGTipRootCircleInner, resources.GetString("picCYGTipRootCircleInner.Error"));
            this.errorProvider.SetIconAlignment(this.picCYGTipRootCircleInner, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picCYGTipRootCircleInner.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.picCYGTipRootCircleInner, ((int)(resources.GetObject("picCYGTipRootCircleInner.IconPadding"))));
            this.picCYGTipRootCircleInner.Name = "picCYGTipRootCircleInner";
            this.picCYGTipRootCircleInner.TabStop = false;
            this.toolTip.SetToolTip(this.picCYGTipRootCircleInner, resources.GetString("picCYGTipRootCircleInner.ToolTip"));
            // 
            // picCYGTipRootCircle
            // 
            resources.ApplyResources(this.picCYGTipRootCircle, "picCYGTipRootCircle");
            this.picCYGTipRootCircle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.errorProvider.SetError(this.picCYGTipRootCircle, resources.GetString("picCYGTipRootCircle.Error"));
            this.errorProvider.SetIconAlignment(this.picCYGTipRootCircle, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picCYGTipRootCircle.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.picCYGTipRootCircle, ((int)(resources.GetObject("picCYGTipRootCircle.IconPadding"))));
            this.picCYGTipRootCircle.Name = "picCYGTipRootCircle";
            this.picCYGTipRootCircle.TabStop = false;
            this.toolTip.SetToolTip(this.picCYGTipRootCircle, resources.GetString("picCYGTipRootCircle.ToolTip"));
            // 
            // chkCYGTipRootMeasureNow
            // 
            resources.ApplyResources(this.chkCYGTipRootMeasureNow, "chkCYGTipRootMeasureNow");
            this.errorProvider.SetError(this.chkCYGTipRootMeasureNow, resources.GetString("chkCYGTipRootMeasureNow.Error"));
            this.errorProvider.SetIconAlignment(this.chkCYGTipRootMeasureNow, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkCYGTipRootMeasureNow.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.chkCYGTipRootMeasureNow, ((int)(resources.GetObject("chkCYGTipRootMeasureNow.IconPadding"))));
            this.chkCYGTipRootMeasureNow.Name = "chkCYGTipRootMeasureNow";
            this.toolTip.SetToolTip(this.chkCYGTipRootMeasureNow, resources.GetString("chkCYGTipRootMeasureNow.ToolTip"));
            this.chkCYGTipRootMeasureNow.CheckedChanged += new System.EventHandler(this.chkCYGTipRootMeasureNow_CheckedChanged);
            // 
            // grpCYGRootCircleMeasParams
            // 
            resources.ApplyResources(this.grpCYGRootCircleMeasParams, "grpCYGRootCircleMeasParams");
            this.grpCYGRootCircleMeasParams.Controls.Add(this.txtCYGRootTeethList);
            this.grpCYGRootCircleMeasParams.Controls.Add(this.cboCYGRootTeethNumber);
            this.grpCYGRootCircleMeasParams.Controls.Add(this.txtCYGRootLowerTol);
            this.grpCYGRootCircleMeasParams.Controls.Add(this.lblCYGRootLowerTol);
            this.grpCYGRootCircleMeasParams.Controls.Add(this.txtCYGRootUpperTol);
            this.grpCYGRootCircleMeasParams.Controls.Add(this.lblCYGRootUpperTol);
            this.grpCYGRootCircleMeasParams.Controls.Add(this.txtCYGRootDiam);
            this.grpCYGRootCircleMeasParams.Controls.Add(this.lblCYGRootDiam);
            this.grpCYGRootCircleMeasParams.Controls.Add(this.lblCYGRootTeethNumber);
            this.grpCYGRootCircleMeasParams.Controls.Add(this.txtCYGRootZCoord);
            this.grpCYGRootCircleMeasParams.Controls.Add(this.lblCYGRootZCoord);
            this.errorProvider.SetError(this.grpCYGRootCircleMeasParams, resources.GetString("grpCYGRootCircleMeasParams.Error"));
            this.errorProvider.SetIconAlignment(this.grpCYGRootCircleMeasParams, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpCYGRootCircleMeasParams.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpCYGRootCircleMeasParams, ((int)(resources.GetObject("grpCYGRootCircleMeasParams.IconPadding"))));
            this.grpCYGRootCircleMeasParams.Name = "grpCYGRootCircleMeasParams";
            this.grpCYGRootCircleMeasParams.TabStop = false;
            this.toolTip.SetToolTip(this.grpCYGRootCircleMeasParams, resources.GetString("grpCYGRootCircleMeasParams.ToolTip"));
            // 
            // txtCYGRootTeethList
            // 
            resources.ApplyResources(this.txtCYGRootTeethList, "txtCYGRootTeethList");
            this.errorProvider.SetError(this.txtCYGRootTeethList, resources.GetString("txtCYGRootTeethList.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGRootTeethList, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGRootTeethList.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGRootTeethList, ((int)(resources.GetObject("txtCYGRootTeethList.IconPadding"))));
            this.txtCYGRootTeethList.InputType = RalraNor.TalroTor.InputTypeEnum.All;
            this.txtCYGRootTeethList.Name = "txtCYGRootTeethList";
            this.txtCYGRootTeethList.ReadOnly = true;
            this.toolTip.SetToolTip(this.txtCYGRootTeethList, resources.GetString("txtCYGRootTeethList.ToolTip"));
            this.txtCYGRootTeethList.TextChanged += new System.EventHandler(this.txtTeethList_TextChanged);
            this.txtCYGRootTeethList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTeethList_KeyDown);
            this.txtCYGRootTeethList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValidInput_KeyPress);
            this.txtCYGRootTeethList.Leave += new System.EventHandler(this.txtTeethList_Leave);
            // 
            // cboCYGRootTeethNumber
            // 
            resources.ApplyResources(this.cboCYGRootTeethNumber, "cboCYGRootTeethNumber");
            this.cboCYGRootTeethNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.cboCYGRootTeethNumber, resources.GetString("cboCYGRootTeethNumber.Error"));
            this.cboCYGRootTeethNumber.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.cboCYGRootTeethNumber, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboCYGRootTeethNumber.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cboCYGRootTeethNumber, ((int)(resources.GetObject("cboCYGRootTeethNumber.IconPadding"))));
            this.cboCYGRootTeethNumber.Items.AddRange(new object[] {
            resources.GetString("cboCYGRootTeethNumber.Items"),
            resources.GetString("cboCYGRootTeethNumber.Items1"),
            resources.GetString("cboCYGRootTeethNumber.Items2"),
            resources.GetString("cboCYGRootTeethNumber.Items3"),
            resources.GetString("cboCYGRootTeethNumber.Items4"),
            resources.GetString("cboCYGRootTeethNumber.Items5")});
            this.cboCYGRootTeethNumber.Name = "cboCYGRootTeethNumber";
            this.toolTip.SetToolTip(this.cboCYGRootTeethNumber, resources.GetString("cboCYGRootTeethNumber.ToolTip"));
            this.cboCYGRootTeethNumber.SelectedIndexChanged += new System.EventHandler(this.cboRootTeethNo_SelectedIndexChanged);
            // 
            // txtCYGRootLowerTol
            // 
            resources.ApplyResources(this.txtCYGRootLowerTol, "txtCYGRootLowerTol");
            this.errorProvider.SetError(this.txtCYGRootLowerTol, resources.GetString("txtCYGRootLowerTol.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGRootLowerTol, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGRootLowerTol.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGRootLowerTol, ((int)(resources.GetObject("txtCYGRootLowerTol.IconPadding"))));
            this.txtCYGRootLowerTol.InputType = RalraNor.TalroTor.InputTypeEnum.Real;
            this.txtCYGRootLowerTol.Name = "txtCYGRootLowerTol";
            this.txtCYGRootLowerTol.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGRootLowerTol, resources.GetString("txtCYGRootLowerTol.ToolTip"));
            this.txtCYGRootLowerTol.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGRootLowerTol
            // 
            resources.ApplyResources(this.lblCYGRootLowerTol, "lblCYGRootLowerTol");
            this.errorProvider.SetError(this.lblCYGRootLowerTol, resources.GetString("lblCYGRootLowerTol.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGRootLowerTol, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGRootLowerTol.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGRootLowerTol, ((int)(resources.GetObject("lblCYGRootLowerTol.IconPadding"))));
            this.lblCYGRootLowerTol.Name = "lblCYGRootLowerTol";
            this.toolTip.SetToolTip(this.lblCYGRootLowerTol, resources.GetString("lblCYGRootLowerTol.ToolTip"));
            // 
            // txtCYGRootUpperTol
            // 
            resources.ApplyResources(this.txtCYGRootUpperTol, "txtCYGRootUpperTol");
            this.errorProvider.SetError(this.txtCYGRootUpperTol, resources.GetString("txtCYGRootUpperTol.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGRootUpperTol, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGRootUpperTol.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGRootUpperTol, ((int)(resources.GetObject("txtCYGRootUpperTol.IconPadding"))));
            this.txtCYGRootUpperTol.InputType = RalraNor.TalroTor.InputTypeEnum.Real;
            this.txtCYGRootUpperTol.Name = "txtCYGRootUpperTol";
            this.txtCYGRootUpperTol.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGRootUpperTol, resources.GetString("txtCYGRootUpperTol.ToolTip"));
            this.txtCYGRootUpperTol.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGRootUpperTol
            // 
            resources.ApplyResources(this.lblCYGRootUpperTol, "lblCYGRootUpperTol");
            this.errorProvider.SetError(this.lblCYGRootUpperTol, resources.GetString("lblCYGRootUpperTol.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGRootUpperTol, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGRootUpperTol.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGRootUpperTol, ((int)(resources.GetObject("lblCYGRootUpperTol.IconPadding"))));
            this.lblCYGRootUpperTol.Name = "lblCYGRootUpperTol";
            this.toolTip.SetToolTip(this.lblCYGRootUpperTol, resources.GetString("lblCYGRootUpperTol.ToolTip"));
            // 
            // txtCYGRootDiam
            // 
            resources.ApplyResources(this.txtCYGRootDiam, "txtCYGRootDiam");
            this.errorProvider.SetError(this.txtCYGRootDiam, resources.GetString("txtCYGRootDiam.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGRootDiam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGRootDiam.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGRootDiam, ((int)(resources.GetObject("txtCYGRootDiam.IconPadding"))));
            this.txtCYGRootDiam.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGRootDiam.Name = "txtCYGRootDiam";
            this.txtCYGRootDiam.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGRootDiam, resources.GetString("txtCYGRootDiam.ToolTip"));
            this.txtCYGRootDiam.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGRootDiam
            // 
            resources.ApplyResources(this.lblCYGRootDiam, "lblCYGRootDiam");
            this.errorProvider.SetError(this.lblCYGRootDiam, resources.GetString("lblCYGRootDiam.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGRootDiam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGRootDiam.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGRootDiam, ((int)(resources.GetObject("lblCYGRootDiam.IconPadding"))));
            this.lblCYGRootDiam.Name = "lblCYGRootDiam";
            this.toolTip.SetToolTip(this.lblCYGRootDiam, resources.GetString("lblCYGRootDiam.ToolTip"));
            // 
            // lblCYGRootTeethNumber
            // 
            resources.ApplyResources(this.lblCYGRootTeethNumber, "lblCYGRootTeethNumber");
            this.errorProvider.SetError(this.lblCYGRootTeethNumber, resources.GetString("lblCYGRootTeethNumber.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGRootTeethNumber, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGRootTeethNumber.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGRootTeethNumber, ((int)(resources.GetObject("lblCYGRootTeethNumber.IconPadding"))));
            this.lblCYGRootTeethNumber.Name = "lblCYGRootTeethNumber";
            this.toolTip.SetToolTip(this.lblCYGRootTeethNumber, resources.GetString("lblCYGRootTeethNumber.ToolTip"));
            // 
            // txtCYGRootZCoord
            // 
            resources.ApplyResources(this.txtCYGRootZCoord, "txtCYGRootZCoord");
            this.errorProvider.SetError(this.txtCYGRootZCoord, resources.GetString("txtCYGRootZCoord.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGRootZCoord, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGRootZCoord.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGRootZCoord, ((int)(resources.GetObject("txtCYGRootZCoord.IconPadding"))));
            this.txtCYGRootZCoord.InputType = RalraNor.TalroTor.InputTypeEnum.Real;
            this.txtCYGRootZCoord.Name = "txtCYGRootZCoord";
            this.txtCYGRootZCoord.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGRootZCoord, resources.GetString("txtCYGRootZCoord.ToolTip"));
            this.txtCYGRootZCoord.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGRootZCoord
            // 
            resources.ApplyResources(this.lblCYGRootZCoord, "lblCYGRootZCoord");
            this.errorProvider.SetError(this.lblCYGRootZCoord, resources.GetString("lblCYGRootZCoord.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGRootZCoord, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGRootZCoord.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGRootZCoord, ((int)(resources.GetObject("lblCYGRootZCoord.IconPadding"))));
            this.lblCYGRootZCoord.Name = "lblCYGRootZCoord";
            this.toolTip.SetToolTip(this.lblCYGRootZCoord, resources.GetString("lblCYGRootZCoord.ToolTip"));
            // 
            // grpCYGTipCircleMeasParams
            // 
            resources.ApplyResources(this.grpCYGTipCircleMeasParams, "grpCYGTipCircleMeasParams");
            this.grpCYGTipCircleMeasParams.Controls.Add(this.txtCYGTipTeethList);
            this.grpCYGTipCircleMeasParams.Controls.Add(this.cboCYGTipTeethNumber);
            this.grpCYGTipCircleMeasParams.Controls.Add(this.txtCYGTipLowerTol);
            this.grpCYGTipCircleMeasParams.Controls.Add(this.lblCYGTipLowerTol);
            this.grpCYGTipCircleMeasParams.Controls.Add(this.txtCYGTipUpperTol);
            this.grpCYGTipCircleMeasParams.Controls.Add(this.lblCYGTipUpperTol);
            this.grpCYGTipCircleMeasParams.Controls.Add(this.txtCYGTipDiam);
            this.grpCYGTipCircleMeasParams.Controls.Add(this.lblCYGTipDiam);
            this.grpCYGTipCircleMeasParams.Controls.Add(this.lblCYGTipTeethNumber);
            this.grpCYGTipCircleMeasParams.Controls.Add(this.txtCYGTipZCoord);
            this.grpCYGTipCircleMeasParams.Controls.Add(this.lblCYGTipZCoord);
            this.errorProvider.SetError(this.grpCYGTipCircleMeasParams, resources.GetString("grpCYGTipCircleMeasParams.Error"));
            this.errorProvider.SetIconAlignment(this.grpCYGTipCircleMeasParams, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpCYGTipCircleMeasParams.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpCYGTipCircleMeasParams, ((int)(resources.GetObject("grpCYGTipCircleMeasParams.IconPadding"))));
            this.grpCYGTipCircleMeasParams.Name = "grpCYGTipCircleMeasParams";
            this.grpCYGTipCircleMeasParams.TabStop = false;
            this.toolTip.SetToolTip(this.grpCYGTipCircleMeasParams, resources.GetString("grpCYGTipCircleMeasParams.ToolTip"));
            // 
            // txtCYGTipTeethList
            // 
            resources.ApplyResources(this.txtCYGTipTeethList, "txtCYGTipTeethList");
            this.errorProvider.SetError(this.txtCYGTipTeethList, resources.GetString("txtCYGTipTeethList.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGTipTeethList, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGTipTeethList.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGTipTeethList, ((int)(resources.GetObject("txtCYGTipTeethList.IconPadding"))));
            this.txtCYGTipTeethList.InputType = RalraNor.TalroTor.InputTypeEnum.All;
            this.txtCYGTipTeethList.Name = "txtCYGTipTeethList";
            this.txtCYGTipTeethList.ReadOnly = true;
            this.toolTip.SetToolTip(this.txtCYGTipTeethList, resources.GetString("txtCYGTipTeethList.ToolTip"));
            this.txtCYGTipTeethList.TextChanged += new System.EventHandler(this.txtTeethList_TextChanged);
            this.txtCYGTipTeethList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTeethList_KeyDown);
            this.txtCYGTipTeethList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtValidInput_KeyPress);
            this.txtCYGTipTeethList.Leave += new System.EventHandler(this.txtTeethList_Leave);
            // 
            // cboCYGTipTeethNumber
            // 
            resources.ApplyResources(this.cboCYGTipTeethNumber, "cboCYGTipTeethNumber");
            this.cboCYGTipTeethNumber.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.errorProvider.SetError(this.cboCYGTipTeethNumber, resources.GetString("cboCYGTipTeethNumber.Error"));
            this.cboCYGTipTeethNumber.FormattingEnabled = true;
            this.errorProvider.SetIconAlignment(this.cboCYGTipTeethNumber, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboCYGTipTeethNumber.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.cboCYGTipTeethNumber, ((int)(resources.GetObject("cboCYGTipTeethNumber.IconPadding"))));
            this.cboCYGTipTeethNumber.Items.AddRange(new object[] {
            resources.GetString("cboCYGTipTeethNumber.Items"),
            resources.GetString("cboCYGTipTeethNumber.Items1"),
            resources.GetString("cboCYGTipTeethNumber.Items2"),
            resources.GetString("cboCYGTipTeethNumber.Items3"),
            resources.GetString("cboCYGTipTeethNumber.Items4"),
            resources.GetString("cboCYGTipTeethNumber.Items5")});
            this.cboCYGTipTeethNumber.Name = "cboCYGTipTeethNumber";
            this.toolTip.SetToolTip(this.cboCYGTipTeethNumber, resources.GetString("cboCYGTipTeethNumber.ToolTip"));
            this.cboCYGTipTeethNumber.SelectedIndexChanged += new System.EventHandler(this.cboTipTeethNo_SelectedIndexChanged);
            // 
            // txtCYGTipLowerTol
            // 
            resources.ApplyResources(this.txtCYGTipLowerTol, "txtCYGTipLowerTol");
            this.errorProvider.SetError(this.txtCYGTipLowerTol, resources.GetString("txtCYGTipLowerTol.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGTipLowerTol, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGTipLowerTol.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGTipLowerTol, ((int)(resources.GetObject("txtCYGTipLowerTol.IconPadding"))));
            this.txtCYGTipLowerTol.InputType = RalraNor.TalroTor.InputTypeEnum.Real;
            this.txtCYGTipLowerTol.Name = "txtCYGTipLowerTol";
            this.txtCYGTipLowerTol.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGTipLowerTol, resources.GetString("txtCYGTipLowerTol.ToolTip"));
            this.txtCYGTipLowerTol.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGTipLowerTol
            // 
            resources.ApplyResources(this.lblCYGTipLowerTol, "lblCYGTipLowerTol");
            this.errorProvider.SetError(this.lblCYGTipLowerTol, resources.GetString("lblCYGTipLowerTol.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGTipLowerTol, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGTipLowerTol.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGTipLowerTol, ((int)(resources.GetObject("lblCYGTipLowerTol.IconPadding"))));
            this.lblCYGTipLowerTol.Name = "lblCYGTipLowerTol";
            this.toolTip.SetToolTip(this.lblCYGTipLowerTol, resources.GetString("lblCYGTipLowerTol.ToolTip"));
            // 
            // txtCYGTipUpperTol
            // 
            resources.ApplyResources(this.txtCYGTipUpperTol, "txtCYGTipUpperTol");
            this.errorProvider.SetError(this.txtCYGTipUpperTol, resources.GetString("txtCYGTipUpperTol.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGTipUpperTol, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGTipUpperTol.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGTipUpperTol, ((int)(resources.GetObject("txtCYGTipUpperTol.IconPadding"))));
            this.txtCYGTipUpperTol.InputType = RalraNor.TalroTor.InputTypeEnum.Real;
            this.txtCYGTipUpperTol.Name = "txtCYGTipUpperTol";
            this.txtCYGTipUpperTol.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGTipUpperTol, resources.GetString("txtCYGTipUpperTol.ToolTip"));
            this.txtCYGTipUpperTol.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGTipUpperTol
            // 
            resources.ApplyResources(this.lblCYGTipUpperTol, "lblCYGTipUpperTol");
            this.errorProvider.SetError(this.lblCYGTipUpperTol, resources.GetString("lblCYGTipUpperTol.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGTipUpperTol, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGTipUpperTol.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGTipUpperTol, ((int)(resources.GetObject("lblCYGTipUpperTol.IconPadding"))));
            this.lblCYGTipUpperTol.Name = "lblCYGTipUpperTol";
            this.toolTip.SetToolTip(this.lblCYGTipUpperTol, resources.GetString("lblCYGTipUpperTol.ToolTip"));
            // 
            // txtCYGTipDiam
            // 
            resources.ApplyResources(this.txtCYGTipDiam, "txtCYGTipDiam");
            this.errorProvider.SetError(this.txtCYGTipDiam, resources.GetString("txtCYGTipDiam.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGTipDiam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGTipDiam.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGTipDiam, ((int)(resources.GetObject("txtCYGTipDiam.IconPadding"))));
            this.txtCYGTipDiam.InputType = RalraNor.TalroTor.InputTypeEnum.UnsignedReal;
            this.txtCYGTipDiam.Name = "txtCYGTipDiam";
            this.txtCYGTipDiam.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGTipDiam, resources.GetString("txtCYGTipDiam.ToolTip"));
            this.txtCYGTipDiam.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGTipDiam
            // 
            resources.ApplyResources(this.lblCYGTipDiam, "lblCYGTipDiam");
            this.errorProvider.SetError(this.lblCYGTipDiam, resources.GetString("lblCYGTipDiam.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGTipDiam, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGTipDiam.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGTipDiam, ((int)(resources.GetObject("lblCYGTipDiam.IconPadding"))));
            this.lblCYGTipDiam.Name = "lblCYGTipDiam";
            this.toolTip.SetToolTip(this.lblCYGTipDiam, resources.GetString("lblCYGTipDiam.ToolTip"));
            // 
            // lblCYGTipTeethNumber
            // 
            resources.ApplyResources(this.lblCYGTipTeethNumber, "lblCYGTipTeethNumber");
            this.errorProvider.SetError(this.lblCYGTipTeethNumber, resources.GetString("lblCYGTipTeethNumber.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGTipTeethNumber, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGTipTeethNumber.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGTipTeethNumber, ((int)(resources.GetObject("lblCYGTipTeethNumber.IconPadding"))));
            this.lblCYGTipTeethNumber.Name = "lblCYGTipTeethNumber";
            this.toolTip.SetToolTip(this.lblCYGTipTeethNumber, resources.GetString("lblCYGTipTeethNumber.ToolTip"));
            // 
            // txtCYGTipZCoord
            // 
            resources.ApplyResources(this.txtCYGTipZCoord, "txtCYGTipZCoord");
            this.errorProvider.SetError(this.txtCYGTipZCoord, resources.GetString("txtCYGTipZCoord.Error"));
            this.errorProvider.SetIconAlignment(this.txtCYGTipZCoord, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCYGTipZCoord.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtCYGTipZCoord, ((int)(resources.GetObject("txtCYGTipZCoord.IconPadding"))));
            this.txtCYGTipZCoord.InputType = RalraNor.TalroTor.InputTypeEnum.Real;
            this.txtCYGTipZCoord.Name = "txtCYGTipZCoord";
            this.txtCYGTipZCoord.Tag = true;
            this.toolTip.SetToolTip(this.txtCYGTipZCoord, resources.GetString("txtCYGTipZCoord.ToolTip"));
            this.txtCYGTipZCoord.TextChanged += new System.EventHandler(this.txtControl_TextChanged);
            // 
            // lblCYGTipZCoord
            // 
            resources.ApplyResources(this.lblCYGTipZCoord, "lblCYGTipZCoord");
            this.errorProvider.SetError(this.lblCYGTipZCoord, resources.GetString("lblCYGTipZCoord.Error"));
            this.errorProvider.SetIconAlignment(this.lblCYGTipZCoord, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCYGTipZCoord.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblCYGTipZCoord, ((int)(resources.GetObject("lblCYGTipZCoord.IconPadding"))));
            this.lblCYGTipZCoord.Name = "lblCYGTipZCoord";
            this.toolTip.SetToolTip(this.lblCYGTipZCoord, resources.GetString("lblCYGTipZCoord.ToolTip"));
            // 
            // tabPageAnalysisSetup
            // 
            resources.ApplyResources(this.tabPageAnalysisSetup, "tabPageAnalysisSetup");
            this.tabPageAnalysisSetup.Controls.Add(this.picCYGReport);
            this.tabPageAnalysisSetup.Controls.Add(this.grpPlotInformation);
            this.tabPageAnalysisSetup.Name = "tabPageAnalysisSetup";
            this.toolTip.SetToolTip(this.tabPageAnalysisSetup, resources.GetString("tabPageAnalysisSetup.ToolTip"));
            this.tabPageAnalysisSetup.UseVisualStyleBackColor = true;
            // 
            // picCYGReport
            // 
            resources.ApplyResources(this.picCYGReport, "picCYGReport");
            this.picCYGReport.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.errorProvider.SetError(this.picCYGReport, resources.GetString("picCYGReport.Error"));
            this.errorProvider.SetIconAlignment(this.picCYGReport, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("picCYGReport.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.picCYGReport, ((int)(resources.GetObject("picCYGReport.IconPadding"))));
            this.picCYGReport.Name = "picCYGReport";
            this.picCYGReport.TabStop = false;
            this.toolTip.SetToolTip(this.picCYGReport, resources.GetString("picCYGReport.ToolTip"));
            // 
            // grpPlotInformation
            // 
            resources.ApplyResources(this.grpPlotInformation, "grpPlotInformation");
            this.grpPlotInformation.Controls.Add(this.txtPartMachineNo);
            this.grpPlotInformation.Controls.Add(this.lblPartMachineNo);
            this.grpPlotInformation.Controls.Add(this.txtDrawingNo);
            this.grpPlotInformation.Controls.Add(this.lblDrawingNo);
            this.grpPlotInformation.Controls.Add(this.txtDateTime);
            this.grpPlotInformation.Controls.Add(this.lblDateTime);
            this.grpPlotInformation.Controls.Add(this.txtMachineID);
            this.grpPlotInformation.Controls.Add(this.lblMachineID);
            this.grpPlotInformation.Controls.Add(this.txtInspector);
            this.grpPlotInformation.Controls.Add(this.lblInspector);
            this.grpPlotInformation.Controls.Add(this.txtSerialNumber);
            this.grpPlotInformation.Controls.Add(this.txtNotation);
            this.grpPlotInformation.Controls.Add(this.lblNotation);
            this.grpPlotInformation.Controls.Add(this.txtPartNumber);
            this.grpPlotInformation.Controls.Add(this.lblProgNo);
            this.grpPlotInformation.Controls.Add(this.lblSerialNumber);
            this.errorProvider.SetError(this.grpPlotInformation, resources.GetString("grpPlotInformation.Error"));
            this.errorProvider.SetIconAlignment(this.grpPlotInformation, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("grpPlotInformation.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.grpPlotInformation, ((int)(resources.GetObject("grpPlotInformation.IconPadding"))));
            this.grpPlotInformation.Name = "grpPlotInformation";
            this.grpPlotInformation.TabStop = false;
            this.toolTip.SetToolTip(this.grpPlotInformation, resources.GetString("grpPlotInformation.ToolTip"));
            // 
            // txtPartMachineNo
            // 
            resources.ApplyResources(this.txtPartMachineNo, "txtPartMachineNo");
            this.errorProvider.SetError(this.txtPartMachineNo, resources.GetString("txtPartMachineNo.Error"));
            this.errorProvider.SetIconAlignment(this.txtPartMachineNo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtPartMachineNo.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtPartMachineNo, ((int)(resources.GetObject("txtPartMachineNo.IconPadding"))));
            this.txtPartMachineNo.InputType = RalraNor.TalroTor.InputTypeEnum.All;
            this.txtPartMachineNo.Name = "txtPartMachineNo";
            this.toolTip.SetToolTip(this.txtPartMachineNo, resources.GetString("txtPartMachineNo.ToolTip"));
            this.txtPartMachineNo.TextChanged += new System.EventHandler(this.txtPartMachineNo_TextChanged);
            // 
            // lblPartMachineNo
            // 
            resources.ApplyResources(this.lblPartMachineNo, "lblPartMachineNo");
            this.errorProvider.SetError(this.lblPartMachineNo, resources.GetString("lblPartMachineNo.Error"));
            this.errorProvider.SetIconAlignment(this.lblPartMachineNo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblPartMachineNo.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblPartMachineNo, ((int)(resources.GetObject("lblPartMachineNo.IconPadding"))));
            this.lblPartMachineNo.Name = "lblPartMachineNo";
            this.toolTip.SetToolTip(this.lblPartMachineNo, resources.GetString("lblPartMachineNo.ToolTip"));
            // 
            // txtDrawingNo
            // 
            resources.ApplyResources(this.txtDrawingNo, "txtDrawingNo");
            this.errorProvider.SetError(this.txtDrawingNo, resources.GetString("txtDrawingNo.Error"));
            this.errorProvider.SetIconAlignment(this.txtDrawingNo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtDrawingNo.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtDrawingNo, ((int)(resources.GetObject("txtDrawingNo.IconPadding"))));
            this.txtDrawingNo.InputType = RalraNor.TalroTor.InputTypeEnum.All;
            this.txtDrawingNo.Name = "txtDrawingNo";
            this.toolTip.SetToolTip(this.txtDrawingNo, resources.GetString("txtDrawingNo.ToolTip"));
            this.txtDrawingNo.TextChanged += new System.EventHandler(this.txtDrawingNo_TextChanged);
            // 
            // lblDrawingNo
            // 
            resources.ApplyResources(this.lblDrawingNo, "lblDrawingNo");
            this.errorProvider.SetError(this.lblDrawingNo, resources.GetString("lblDrawingNo.Error"));
            this.errorProvider.SetIconAlignment(this.lblDrawingNo, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblDrawingNo.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblDrawingNo, ((int)(resources.GetObject("lblDrawingNo.IconPadding"))));
            this.lblDrawingNo.Name = "lblDrawingNo";
            this.toolTip.SetToolTip(this.lblDrawingNo, resources.GetString("lblDrawingNo.ToolTip"));
            // 
            // txtDateTime
            // 
            resources.ApplyResources(this.txtDateTime, "txtDateTime");
            this.errorProvider.SetError(this.txtDateTime, resources.GetString("txtDateTime.Error"));
            this.errorProvider.SetIconAlignment(this.txtDateTime, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtDateTime.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtDateTime, ((int)(resources.GetObject("txtDateTime.IconPadding"))));
            this.txtDateTime.InputType = RalraNor.TalroTor.InputTypeEnum.All;
            this.txtDateTime.Name = "txtDateTime";
            this.txtDateTime.ReadOnly = true;
            this.toolTip.SetToolTip(this.txtDateTime, resources.GetString("txtDateTime.ToolTip"));
            this.txtDateTime.TextChanged += new System.EventHandler(this.txtDateTime_TextChanged);
            // 
            // lblDateTime
            // 
            resources.ApplyResources(this.lblDateTime, "lblDateTime");
            this.errorProvider.SetError(this.lblDateTime, resources.GetString("lblDateTime.Error"));
            this.errorProvider.SetIconAlignment(this.lblDateTime, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblDateTime.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblDateTime, ((int)(resources.GetObject("lblDateTime.IconPadding"))));
            this.lblDateTime.Name = "lblDateTime";
            this.toolTip.SetToolTip(this.lblDateTime, resources.GetString("lblDateTime.ToolTip"));
            // 
            // txtMachineID
            // 
            resources.ApplyResources(this.txtMachineID, "txtMachineID");
            this.errorProvider.SetError(this.txtMachineID, resources.GetString("txtMachineID.Error"));
            this.errorProvider.SetIconAlignment(this.txtMachineID, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtMachineID.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtMachineID, ((int)(resources.GetObject("txtMachineID.IconPadding"))));
            this.txtMachineID.InputType = RalraNor.TalroTor.InputTypeEnum.All;
            this.txtMachineID.Name = "txtMachineID";
            this.toolTip.SetToolTip(this.txtMachineID, resources.GetString("txtMachineID.ToolTip"));
            this.txtMachineID.TextChanged += new System.EventHandler(this.txtMachineID_TextChanged);
            // 
            // lblMachineID
            // 
            resources.ApplyResources(this.lblMachineID, "lblMachineID");
            this.errorProvider.SetError(this.lblMachineID, resources.GetString("lblMachineID.Error"));
            this.errorProvider.SetIconAlignment(this.lblMachineID, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblMachineID.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblMachineID, ((int)(resources.GetObject("lblMachineID.IconPadding"))));
            this.lblMachineID.Name = "lblMachineID";
            this.toolTip.SetToolTip(this.lblMachineID, resources.GetString("lblMachineID.ToolTip"));
            // 
            // txtInspector
            // 
            resources.ApplyResources(this.txtInspector, "txtInspector");
            this.errorProvider.SetError(this.txtInspector, resources.GetString("txtInspector.Error"));
            this.errorProvider.SetIconAlignment(this.txtInspector, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtInspector.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtInspector, ((int)(resources.GetObject("txtInspector.IconPadding"))));
            this.txtInspector.InputType = RalraNor.TalroTor.InputTypeEnum.All;
            this.txtInspector.Name = "txtInspector";
            this.toolTip.SetToolTip(this.txtInspector, resources.GetString("txtInspector.ToolTip"));
            this.txtInspector.TextChanged += new System.EventHandler(this.txtInspector_TextChanged);
            // 
            // lblInspector
            // 
            resources.ApplyResources(this.lblInspector, "lblInspector");
            this.errorProvider.SetError(this.lblInspector, resources.GetString("lblInspector.Error"));
            this.errorProvider.SetIconAlignment(this.lblInspector, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblInspector.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblInspector, ((int)(resources.GetObject("lblInspector.IconPadding"))));
            this.lblInspector.Name = "lblInspector";
            this.toolTip.SetToolTip(this.lblInspector, resources.GetString("lblInspector.ToolTip"));
            // 
            // txtSerialNumber
            // 
            resources.ApplyResources(this.txtSerialNumber, "txtSerialNumber");
            this.errorProvider.SetError(this.txtSerialNumber, resources.GetString("txtSerialNumber.Error"));
            this.errorProvider.SetIconAlignment(this.txtSerialNumber, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtSerialNumber.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtSerialNumber, ((int)(resources.GetObject("txtSerialNumber.IconPadding"))));
            this.txtSerialNumber.InputType = RalraNor.TalroTor.InputTypeEnum.All;
            this.txtSerialNumber.Name = "txtSerialNumber";
            this.toolTip.SetToolTip(this.txtSerialNumber, resources.GetString("txtSerialNumber.ToolTip"));
            this.txtSerialNumber.TextChanged += new System.EventHandler(this.txtSerialNumber_TextChanged);
            // 
            // txtNotation
            // 
            resources.ApplyResources(this.txtNotation, "txtNotation");
            this.errorProvider.SetError(this.txtNotation, resources.GetString("txtNotation.Error"));
            this.errorProvider.SetIconAlignment(this.txtNotation, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtNotation.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.txtNotation, ((int)(resources.GetObject("txtNotation.IconPadding"))));
            this.txtNotation.InputType = RalraNor.TalroTor.InputTypeEnum.All;
            this.txtNotation.Name = "txtNotation";
            this.toolTip.SetToolTip(this.txtNotation, resources.GetString("txtNotation.ToolTip"));
            this.txtNotation.TextChanged += new System.EventHandler(this.txtNotation_TextChanged);
            // 
            // lblNotation
            // 
            resources.ApplyResources(this.lblNotation, "lblNotation");
            this.errorProvider.SetError(this.lblNotation, resources.GetString("lblNotation.Error"));
            this.errorProvider.SetIconAlignment(this.lblNotation, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblNotation.IconAlignment"))));
            this.errorProvider.SetIconPadding(this.lblNotation, ((int)(resources.GetObject("lblNotation.IconPadding"))));
            this.lblNotation.Name = "lblNotation";
            this.toolTip.SetToolTip(this.lblNotation, resources.GetString("lblNotation.ToolTip"));
            // 
            // txtPartNumber
            // 
            resources.ApplyResources(this.txtPartNumber, "txtPartNumber");
            this.errorProvider.SetError(this.txtPartNumber, resources.GetString("txtPartNumber.Error"));
			this.errorProvider.SetIconAlignment(this.txtPartNumber, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtPartNumber.IconAlignment"))));
			this.errorProvider.SetIconPadding(this.txtPartNumber, ((int)(resources.GetObject("txtPartNumber.IconPadding"))));
        }
    }
}
