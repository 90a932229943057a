<%@ Page Title="Product Group Master" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="ProductGroupMaster.aspx.cs" Inherits="LorvaFen.ProductGroupMaster" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc1:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false"></cc1:ToolkitScriptManager>
    <asp:HiddenField ID="btnHiddenDtl1" runat="server" />
    <cc1:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="btnHiddenDtl1" PopupControlID="Panel1"></cc1:ModalPopupExtender>
    <asp:Panel ID="Panel2" runat="server">
        <h2><asp:Label ID="lblProductGroup" runat="server" Text="Product Group Master"></asp:Label></h2>
        <asp:Label ID="lblError1" runat="server"></asp:Label>
        <p>
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:TextBox ID="txtGroupProductSrch" runat="server"></asp:TextBox>
            <cc1:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender1" runat="server" TargetControlID="txtGroupProductSrch" WatermarkText="Group code"></cc1:TextBoxWatermarkExtender>
            <cc1:AutoCompleteExtender ID="AutoCompleteExtender7" runat="server" TargetControlID="txtGroupProductSrch" ServiceMethod="GetProfession" MinimumPrefixLength="1"></cc1:AutoCompleteExtender>
            <asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
        </p>
        <asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate>
            <asp:LinkButton ID="lbAddRec" runat="server" OnClick="lbAddRec_Click">Add Record</asp:LinkButton>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
            <asp:GridView ID="GV" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="5"
                DataKeyNames="Id" OnPageIndexChanging="GV_PageIndexChanging" OnSorting="GV_Sorting">
                <Columns>
                    <asp:BoundField DataField="Id" HeaderText="Id" SortExpression="Id" HtmlEncode="false" />
                    <asp:BoundField DataField="GroupCode" HeaderText="Group Code" SortExpression="GroupCode" HtmlEncode="false" />
                    <asp:BoundField DataField="GroupName" HeaderText="Group Name" SortExpression="GroupName" HtmlEncode="false" />
                    <asp:BoundField DataField="GroupDetails" HeaderText="Details" SortExpression="GroupDetails" HtmlEncode="false" />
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
                <p><asp:Label ID="lblMsg0" runat="server" Text="Group Code"></asp:Label>
                <asp:TextBox ID="txtGroupCode" runat="server"></asp:TextBox>
                <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtGroupCode" Text="*" EnableClientScript="false"></asp:RequiredFieldValidator></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate>
                <p>Group Name <asp:TextBox ID="txtName" runat="server"></asp:TextBox></p>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel9" runat="server"><ContentTemplate>
                <p>Details <asp:TextBox ID="txtDetails" runat="server"></asp:TextBox></p>
                <asp:Label ID="lblGroupProductID" runat="server" style="display:none"></asp:Label>
                <asp:Label ID="lblGroupProductOld" runat="server" style="display:none"></asp:Label>
            </ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
                <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="Cancel" CausesValidation="false" OnClick="btnCancel_Click" />
            </ContentTemplate></asp:UpdatePanel>
        </ContentTemplate></asp:UpdatePanel>
    </asp:Panel>
</asp:Content>
