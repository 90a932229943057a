<%@ Page Title="Company Master" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="CompanyMaster.aspx.cs" Inherits="LorvaFen.CompanyMaster" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc1:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false"></cc1:ToolkitScriptManager>
    <asp:HiddenField ID="btnHiddenDtl1" runat="server" OnValueChanged="btnHiddenDtl1_ValueChanged" />
    <cc1:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="btnHiddenDtl1" PopupControlID="Panel1"></cc1:ModalPopupExtender>
    <asp:Panel ID="Panel2" runat="server">
        <h2><asp:Label ID="LblCompany" runat="server" Text="Company Master"></asp:Label></h2>
        <asp:Label ID="lblError1" runat="server"></asp:Label>
        <p>
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:TextBox ID="txtCompanyNameSrch" runat="server"></asp:TextBox>
            <cc1:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender1" runat="server" TargetControlID="txtCompanyNameSrch" WatermarkText="Company name"></cc1:TextBoxWatermarkExtender>
            <cc1:AutoCompleteExtender ID="AutoCompleteExtender7" runat="server" TargetControlID="txtCompanyNameSrch"></cc1:AutoCompleteExtender>
            <asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
        </p>
        <asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate>
            <asp:LinkButton ID="lbAddRec" runat="server" OnClick="lbAddRec_Click">Add Record</asp:LinkButton>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
            <asp:GridView ID="GV" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="5"
                DataKeyNames="CompanyID" OnPageIndexChanging="GV_PageIndexChanging" OnSorting="GV_Sorting"
                OnSelectedIndexChanged="GV_SelectedIndexChanged" OnSelectedIndexChanging="GV_SelectedIndexChanging">
                <Columns>
                    <asp:BoundField DataField="CompanyName" HeaderText="Company Name" SortExpression="CompanyName" HtmlEncode="false" />
                    <asp:BoundField DataField="Address" HeaderText="Address" SortExpression="Address" HtmlEncode="false" />
                    <asp:BoundField DataField="City" HeaderText="City" SortExpression="City" HtmlEncode="false" />
                    <asp:BoundField DataField="PinCode" HeaderText="Pin Code" SortExpression="PinCode" HtmlEncode="false" />
                    <asp:BoundField DataField="TelephoneNo" HeaderText="Telephone No" SortExpression="TelephoneNo" HtmlEncode="false" />
                    <asp:BoundField DataField="Mobile" HeaderText="Mobile" SortExpression="Mobile" HtmlEncode="false" />
                    <asp:BoundField DataField="Fax" HeaderText="Fax" SortExpression="Fax" HtmlEncode="false" />
                    <asp:BoundField DataField="Email" HeaderText="Email" SortExpression="Email" HtmlEncode="false" />
                    <asp:BoundField DataField="TIN" HeaderText="TIN" SortExpression="TIN" HtmlEncode="false" />
                    <asp:BoundField DataField="LBT" HeaderText="LBT" SortExpression="LBT" HtmlEncode="false" />
                    <asp:BoundField DataField="VAT" HeaderText="VAT" SortExpression="VAT" HtmlEncode="false" />
                    <asp:TemplateField HeaderText="Edit"><ItemTemplate>
                        <asp:ImageButton ID="btnEdit" runat="server" AlternateText="Edit" OnClick="btnEdit_Click" />
                    </ItemTemplate></asp:TemplateField>
                    <asp:TemplateField HeaderText="Delete"><ItemTemplate>
                        <asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" OnClick="btnDelete_Click" />
                    </ItemTemplate></asp:TemplateField>
                </Columns>
            </asp:GridView>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel7" runat="server"><ContentTemplate>
            Go to page <asp:DropDownList ID="dpdGTP" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdGTP_SelectedIndexChanged"></asp:DropDownList>
            Rows per page <asp:DropDownList ID="dpdRC" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdRC_SelectedIndexChanged"></asp:DropDownList>
        </ContentTemplate></asp:UpdatePanel>
    </asp:Panel>
    <asp:Panel ID="Panel1" runat="server">
        <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
            <asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate>
                <asp:Label ID="lblError" runat="server"></asp:Label>
                <asp:ValidationSummary ID="VS1" runat="server" />
                <h3><asp:Label ID="lblRecord" runat="server" Text="Add Record"></asp:Label></h3>
                <asp:Button ID="btnClose" runat="server" Text="X" CausesValidation="false" OnClick="btnClose_Click" />
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
                <p>Company Name <asp:TextBox ID="txtCompanyName" runat="server"></asp:TextBox>
                <asp:Label ID="lblMsg" runat="server" Text="*"></asp:Label>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtCompanyName" Text="*" EnableClientScript="false"></asp:RequiredFieldValidator></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate>
                <p>Address <asp:TextBox ID="txtAddress" runat="server"></asp:TextBox>
                <asp:Label ID="Label1" runat="server" Text="*"></asp:Label>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator2" runat="server" ControlToValidate="txtAddress" Text="*" EnableClientScript="false"></asp:RequiredFieldValidator></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel9" runat="server"><ContentTemplate>
                <p>City <asp:TextBox ID="txtCity" runat="server"></asp:TextBox>
                <asp:RegularExpressionValidator ID="RegularExpressionValidator6" runat="server" ControlToValidate="txtCity" ValidationExpression="[A-Za-z .]*" Text="*" EnableClientScript="false"></asp:RegularExpressionValidator></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel10" runat="server"><ContentTemplate>
                <p>Pin Code <asp:TextBox ID="txtPinCode" runat="server"></asp:TextBox></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel11" runat="server"><ContentTemplate>
                <p>Telephone No <asp:TextBox ID="txtTelephoneNo" runat="server"></asp:TextBox>
                <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtTelephoneNo" ValidationExpression="[0-9 +-]*" Text="*" EnableClientScript="false"></asp:RegularExpressionValidator></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel22" runat="server"><ContentTemplate>
                <p>Mobile <asp:TextBox ID="txtMobile" runat="server"></asp:TextBox>
                <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtMobile" ValidationExpression="[0-9 +-]*" Text="*" EnableClientScript="false"></asp:RegularExpressionValidator></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel23" runat="server"><ContentTemplate>
                <p>Fax <asp:TextBox ID="txtFax" runat="server"></asp:TextBox></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel14" runat="server"><ContentTemplate>
                <p>Email <asp:TextBox ID="txtEmail" runat="server"></asp:TextBox>
                <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtEmail" ValidationExpression="\S+@\S+\.\S+" Text="*" EnableClientScript="false"></asp:RegularExpressionValidator></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel15" runat="server"><ContentTemplate>
                <p>TIN <asp:TextBox ID="txtTIN" runat="server"></asp:TextBox></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel16" runat="server"><ContentTemplate>
                <p>LBT <asp:TextBox ID="txtLBT" runat="server"></asp:TextBox></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel17" runat="server"><ContentTemplate>
                <p>VAT <asp:TextBox ID="txtVAT" runat="server"></asp:TextBox>
                <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtVAT" ValidationExpression="[A-Za-z0-9]*" Text="*" EnableClientScript="false"></asp:RegularExpressionValidator></p>
                <asp:Label ID="lblCompanyID" runat="server" style="display:none"></asp:Label>
                <asp:Label ID="lblCompanyNameOld" runat="server" style="display:none"></asp:Label>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
                <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="false" OnClick="btnCancel_Click" />
            </ContentTemplate></asp:UpdatePanel>
        </ContentTemplate></asp:UpdatePanel>
    </asp:Panel>
    <asp:UpdatePanel ID="UpdatePanel21" runat="server"><ContentTemplate>
        <asp:LinkButton ID="lnkMsg" runat="server"></asp:LinkButton>
        <cc1:ModalPopupExtender ID="ModalPopupExtenderMsg" runat="server" TargetControlID="lnkMsg" PopupControlID="PanelMessage" OkControlID="Button1"></cc1:ModalPopupExtender>
        <asp:Panel ID="PanelMessage" runat="server">
            <h3><asp:Label ID="lblheader" runat="server"></asp:Label></h3>
            <asp:Label ID="lblMessage" runat="server"></asp:Label>
            <asp:Button ID="Button1" runat="server" Text="OK" CausesValidation="false" OnClick="Button1_Click" />
        </asp:Panel>
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>
