<%@ Page Title="Product Master" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="ProductMaster.aspx.cs" Inherits="LorvaFen.ProductMaster" %>
<asp:Content ID="Content1" ContentPlaceHolderID="head" runat="server">
    <style type="text/css">.hidden { display: none; }</style>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc1:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false"></cc1:ToolkitScriptManager>
    <asp:HiddenField ID="btnHiddenDtl1" runat="server" />
    <cc1:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="btnHiddenDtl1" PopupControlID="Panel1"></cc1:ModalPopupExtender>
    <asp:Panel ID="Panel2" runat="server">
        <asp:Label ID="lblProduct" runat="server" Text="Products"></asp:Label>
        <asp:Label ID="lblError1" runat="server"></asp:Label>
        <p>
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:TextBox ID="txtProductCodeSrch" runat="server"></asp:TextBox>
            <cc1:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender1" runat="server" TargetControlID="txtProductCodeSrch" WatermarkText="Product Code"></cc1:TextBoxWatermarkExtender>
            <cc1:AutoCompleteExtender ID="AutoCompleteExtender7" runat="server" TargetControlID="txtProductCodeSrch"></cc1:AutoCompleteExtender>
            <asp:TextBox ID="txtProductNameSrch" runat="server"></asp:TextBox>
            <cc1:TextBoxWatermarkExtender ID="TextBoxWatermarkExtender2" runat="server" TargetControlID="txtProductNameSrch" WatermarkText="Description"></cc1:TextBoxWatermarkExtender>
            <asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
        </p>
        <asp:UpdatePanel ID="UpdatePanel5lbAddRec" runat="server"><ContentTemplate>
            <asp:LinkButton ID="lbAddRec" runat="server" OnClick="lbAddRec_Click">Add Record</asp:LinkButton>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
            <asp:GridView ID="GV" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true" PageSize="5" DataKeyNames="ProductID"
                OnPageIndexChanging="GV_PageIndexChanging" OnSorting="GV_Sorting">
                <Columns>
                    <asp:BoundField DataField="ProductCode" HeaderText="Product Code" SortExpression="ProductCode" HtmlEncode="false" />
                    <asp:BoundField DataField="ProductName" HeaderText="Description" SortExpression="ProductName" HtmlEncode="false" />
                    <asp:BoundField DataField="GroupName" HeaderText="Group" SortExpression="GroupName" HtmlEncode="false" />
                    <asp:BoundField DataField="Opening" HeaderText="Opening" SortExpression="Opening" HtmlEncode="false" />
                    <asp:BoundField DataField="Price" HeaderText="Price" SortExpression="Price" HtmlEncode="false" />
                    <asp:TemplateField HeaderText="Edit"><ItemTemplate>
                        <asp:ImageButton ID="btnEdit" runat="server" AlternateText="Edit" OnClick="btnEdit_Click" />
                    </ItemTemplate></asp:TemplateField>
                    <asp:TemplateField HeaderText="Delete"><ItemTemplate>
                        <asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" OnClick="btnDelete_Click" />
                    </ItemTemplate></asp:TemplateField>
                    <asp:BoundField DataField="ProductID" ItemStyle-CssClass="hidden" HeaderStyle-CssClass="hidden" />
                    <asp:BoundField DataField="Id" ItemStyle-CssClass="hidden" HeaderStyle-CssClass="hidden" />
                    <asp:BoundField DataField="UOM" HeaderText="UOM" SortExpression="UOM" HtmlEncode="false" />
                    <asp:BoundField DataField="PcsCtn" HeaderText="Pcs/Ctn" SortExpression="PcsCtn" HtmlEncode="false" />
                    <asp:BoundField DataField="Cases" HeaderText="Cases" SortExpression="Cases" HtmlEncode="false" />
                </Columns>
            </asp:GridView>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel7" runat="server"><ContentTemplate>
            Go to page <asp:DropDownList ID="dpdGTP" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdGTP_SelectedIndexChanged"></asp:DropDownList>
            Records per page <asp:DropDownList ID="dpdRC" runat="server" AutoPostBack="true" OnSelectedIndexChanged="dpdRC_SelectedIndexChanged"></asp:DropDownList>
        </ContentTemplate></asp:UpdatePanel>
    </asp:Panel>
    <asp:Panel ID="Panel1" runat="server">
        <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
        <asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate>
            <asp:Label ID="lblError" runat="server"></asp:Label>
            <asp:ValidationSummary ID="VS1" runat="server" ValidationGroup="Product" />
            <asp:Label ID="lblRecord" runat="server" Text="Add Record"></asp:Label>
            <asp:Button ID="btnClose" runat="server" Text="X" OnClick="btnClose_Click" CausesValidation="false" />
        </ContentTemplate></asp:UpdatePanel>
        <p><asp:Label ID="lblMsg" runat="server" Text="Product Code"></asp:Label>
        <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
            <asp:TextBox ID="txtProductCode" runat="server" AutoPostBack="true" OnTextChanged="txtProductCode_TextChanged1"></asp:TextBox>
            <asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="txtProductCode" ErrorMessage="Enter Product Code!" Display="None" ValidationGroup="Product"></asp:RequiredFieldValidator>
        </ContentTemplate></asp:UpdatePanel></p>
        <p><asp:Label ID="lblMsg0" runat="server" Text="Product Group"></asp:Label>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
            <asp:DropDownList ID="dpdGroupName" runat="server"></asp:DropDownList>
        </ContentTemplate></asp:UpdatePanel></p>
        <p><asp:Label ID="Label5" runat="server" Text="Description"></asp:Label>
        <asp:UpdatePanel ID="UpdatePanel13" runat="server"><ContentTemplate>
            <asp:TextBox ID="txtProductDescription" runat="server"></asp:TextBox>
            <asp:RequiredFieldValidator ID="RequiredFieldValidator6" runat="server" ControlToValidate="txtProductDescription" ErrorMessage="Enter Product Description!" Display="None" ValidationGroup="Product"></asp:RequiredFieldValidator>
        </ContentTemplate></asp:UpdatePanel></p>
        <p><asp:Label ID="lblMsg1" runat="server" Text="UOM"></asp:Label>
        <asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate>
            <asp:DropDownList ID="dpdUOM" runat="server">
                <asp:ListItem Value="Select">Select</asp:ListItem>
                <asp:ListItem Value="PCS">PCS</asp:ListItem>
                <asp:ListItem Value="BOX">BOX</asp:ListItem>
                <asp:ListItem Value="CTN">CTN</asp:ListItem>
                <asp:ListItem Value="KG">KG</asp:ListItem>
            </asp:DropDownList>
        </ContentTemplate></asp:UpdatePanel></p>
        <p>Opening
        <asp:UpdatePanel ID="UpdatePanel9" runat="server"><ContentTemplate>
            <asp:TextBox ID="txtOpening" runat="server"></asp:TextBox>
        </ContentTemplate></asp:UpdatePanel></p>
        <p>Pcs per Ctn
        <asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate>
            <asp:TextBox ID="txtPcsCtn" runat="server"></asp:TextBox>
            <asp:RegularExpressionValidator ID="RegularExpressionValidator5" runat="server" ControlToValidate="txtPcsCtn" ValidationExpression="\d+" ErrorMessage="Enter Proper Pcs!" Display="None" ValidationGroup="Product"></asp:RegularExpressionValidator>
        </ContentTemplate></asp:UpdatePanel></p>
        <p>Cases
        <asp:UpdatePanel ID="UpdatePanel11" runat="server"><ContentTemplate>
            <asp:TextBox ID="txtCase" runat="server"></asp:TextBox>
        </ContentTemplate></asp:UpdatePanel></p>
        <p>Price
        <asp:UpdatePanel ID="UpdatePanel12" runat="server"><ContentTemplate>
            <asp:TextBox ID="txtPrice" runat="server"></asp:TextBox>
            <asp:RegularExpressionValidator ID="RegularExpressionValidator1" runat="server" ControlToValidate="txtPrice" ValidationExpression="\d+(\.\d+)?" ErrorMessage="Enter Proper Price!" Display="None" ValidationGroup="Product"></asp:RegularExpressionValidator>
        </ContentTemplate></asp:UpdatePanel></p>
        <asp:UpdatePanel ID="UpdatePanel14" runat="server"><ContentTemplate>
        <asp:UpdatePanel ID="UpdatePanel10" runat="server"><ContentTemplate>
            <asp:Image ID="imgModelPicture" runat="server" AlternateText="Picture" />
            <asp:HiddenField ID="HiddenModelPicturePath" runat="server" />
        </ContentTemplate></asp:UpdatePanel>
        </ContentTemplate></asp:UpdatePanel>
        <p>Picture
        <asp:UpdatePanel ID="UpdatePanelFile" runat="server"><ContentTemplate>
            <asp:FileUpload ID="FileUploadModel" runat="server" />
        </ContentTemplate></asp:UpdatePanel></p>
        <asp:Label ID="lblProductID" runat="server" style="display:none"></asp:Label>
        <asp:Label ID="lblProductCodeOld" runat="server" style="display:none"></asp:Label>
        <asp:UpdatePanel ID="UpdatePanelSave" runat="server"><ContentTemplate>
            <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" CausesValidation="false" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
        </ContentTemplate><Triggers><asp:PostBackTrigger ControlID="btnSave" /></Triggers></asp:UpdatePanel>
        </ContentTemplate></asp:UpdatePanel>
    </asp:Panel>
</asp:Content>
