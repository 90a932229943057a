<%@ Page Title="Supplier Master" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="SupplierMaster.aspx.cs" Inherits="LorvaFen.SupplierMaster" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <style type="text/css">.hidden { display: none; }</style>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc1:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false"></cc1:ToolkitScriptManager>
    <asp:HiddenField ID="btnHiddenDtl1" runat="server" />
    <cc1:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="btnHiddenDtl1" PopupControlID="Panel1"></cc1:ModalPopupExtender>
    <asp:Panel ID="Panel2" runat="server">
        <h2><asp:Label ID="lblsup" runat="server" Text="Supplier Master"></asp:Label></h2>
        <asp:Label ID="lblError1" runat="server"></asp:Label>
        <p>
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:TextBox ID="txtSupplierNameSrch" runat="server"></asp:TextBox>
            <cc1:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender1" runat="server" TargetControlID="txtSupplierNameSrch" WatermarkText="Supplier name"></cc1:TextBoxWatermarkExtender>
            <cc1:AutoCompleteExtender ID="AutoCompleteExtender7" runat="server" TargetControlID="txtSupplierNameSrch"></cc1:AutoCompleteExtender>
            <asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
        </p>
        <asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate>
            <asp:LinkButton ID="lbAddRec" runat="server" OnClick="lbAddRec_Click">Add Record</asp:LinkButton>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
            <asp:GridView ID="GV" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="5"
                DataKeyNames="SupplierID" OnPageIndexChanging="GV_PageIndexChanging" OnSorting="GV_Sorting">
                <Columns>
                    <asp:BoundField DataField="SupplierName" HeaderText="Name" SortExpression="SupplierName" HtmlEncode="false" />
                    <asp:BoundField DataField="Address" HeaderText="Address" SortExpression="Address" HtmlEncode="false" />
                    <asp:BoundField DataField="City" HeaderText="City" SortExpression="City" HtmlEncode="false" />
                    <asp:BoundField DataField="PinCode" HeaderText="Pin Code" SortExpression="PinCode" HtmlEncode="false" />
                    <asp:BoundField DataField="TelephoneNo" HeaderText="Telephone" SortExpression="TelephoneNo" HtmlEncode="false" />
                    <asp:BoundField DataField="Mobile" HeaderText="Mobile" SortExpression="Mobile" HtmlEncode="false" />
                    <asp:BoundField DataField="Email" HeaderText="Email" SortExpression="Email" HtmlEncode="false" />
                    <asp:TemplateField HeaderText="Edit"><ItemTemplate>
                        <asp:ImageButton ID="btnEdit" runat="server" AlternateText="Edit" OnClick="btnEdit_Click" />
                    </ItemTemplate></asp:TemplateField>
                    <asp:TemplateField HeaderText="Delete"><ItemTemplate>
                        <asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" OnClick="btnDelete_Click" />
                    </ItemTemplate></asp:TemplateField>
                    <asp:BoundField DataField="SupplierID" ItemStyle-CssClass="hidden" HeaderStyle-CssClass="hidden" />
                    <asp:BoundField DataField="GroupName" HeaderText="Account Group" SortExpression="GroupName" HtmlEncode="false" />
                    <asp:BoundField DataField="Discount" HeaderText="Discount" SortExpression="Discount" HtmlEncode="false" />
                    <asp:BoundField DataField="CreditPeriod" HeaderText="Credit Period" SortExpression="CreditPeriod" HtmlEncode="false" />
                    <asp:BoundField DataField="Opening" HeaderText="Opening" SortExpression="Opening" HtmlEncode="false" />
                    <asp:BoundField DataField="Closing" HeaderText="Closing" SortExpression="Closing" HtmlEncode="false" />
                    <asp:BoundField DataField="OnDate" HeaderText="On Date" SortExpression="OnDate" HtmlEncode="false" />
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
            <p><asp:Label ID="lblMsg" runat="server" Text="Supplier Name"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtSupplierName" runat="server"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel></p>
            <p><asp:Label ID="Label1" runat="server" Text="Account Group"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanel9" runat="server"><ContentTemplate>
                <asp:DropDownList ID="dpdGroupName" runat="server"></asp:DropDownList>
            </ContentTemplate></asp:UpdatePanel></p>
            <p><asp:Label ID="Label2" runat="server" Text="Address"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtAddress" runat="server" TextMode="MultiLine"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel></p>
            <p>City
            <asp:UpdatePanel ID="UpdatePanel11" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtCity" runat="server"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel></p>
            <p>Pin Code
            <asp:UpdatePanel ID="UpdatePanel10" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtPinCode" runat="server"></asp:TextBox>
                <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtPinCode" ValidationExpression="\d*" Text="*" EnableClientScript="false"></asp:RegularExpressionValidator>
            </ContentTemplate></asp:UpdatePanel></p>
            <p>Telephone
            <asp:UpdatePanel ID="UpdatePanel23" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtTelephoneNo" runat="server"></asp:TextBox>
                <asp:RegularExpressionValidator ID="RegularExpressionValidator4" runat="server" ControlToValidate="txtTelephoneNo" ValidationExpression="[\d\- ]*" Text="*" EnableClientScript="false"></asp:RegularExpressionValidator>
            </ContentTemplate></asp:UpdatePanel></p>
            <p><asp:Label ID="Label5" runat="server" Text="Mobile"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanel12" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtMobile" runat="server"></asp:TextBox>
                <asp:RegularExpressionValidator ID="RegularExpressionValidator2" runat="server" ControlToValidate="txtMobile" ValidationExpression="[\d\+ ]*" Text="*" EnableClientScript="false"></asp:RegularExpressionValidator>
            </ContentTemplate></asp:UpdatePanel></p>
            <p>Email
            <asp:UpdatePanel ID="UpdatePanel14" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtEmail" runat="server"></asp:TextBox>
                <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtEmail" ValidationExpression="\S+@\S+" Text="*" EnableClientScript="false"></asp:RegularExpressionValidator>
            </ContentTemplate></asp:UpdatePanel></p>
            <p>Discount
            <asp:UpdatePanel ID="UpdatePanel13" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtDiscount" runat="server"></asp:TextBox>
                <asp:RegularExpressionValidator ID="RegularExpressionValidator3" runat="server" ControlToValidate="txtDiscount" ValidationExpression="\d+(\.\d+)?" Text="*" EnableClientScript="false"></asp:RegularExpressionValidator>
            </ContentTemplate></asp:UpdatePanel></p>
            <p><asp:Label ID="Label3" runat="server" Text="Credit Period"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanel22" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtCreditPeriod" runat="server"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel></p>
            <p>Opening
            <asp:UpdatePanel ID="UpdatePanel15" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtOpening" runat="server"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel></p>
            <p>Closing
            <asp:UpdatePanel ID="UpdatePanelClose" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtClosing" runat="server"></asp:TextBox>
            </ContentTemplate></asp:UpdatePanel></p>
            <p>On Date
            <asp:UpdatePanel ID="UpdatePanel16" runat="server"><ContentTemplate>
                <asp:TextBox ID="txtOnDate" runat="server"></asp:TextBox>
                <cc1:CalendarExtender ID="txtOnDate_CalendarExtender" runat="server" TargetControlID="txtOnDate" Format="dd/MM/yyyy"></cc1:CalendarExtender>
            </ContentTemplate></asp:UpdatePanel></p>
            <asp:Label ID="lblSupplierID" runat="server" style="display:none"></asp:Label>
            <asp:Label ID="lblSupplierNameOld" runat="server" style="display:none"></asp:Label>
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
