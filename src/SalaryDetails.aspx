<%@ Page Title="Salary" Language="C#" MasterPageFile="~/Main.Master" AutoEventWireup="true" CodeBehind="SalaryDetails.aspx.cs" Inherits="LorvaFen.SalaryDetails" %>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <cc1:ToolkitScriptManager ID="ToolkitScriptManager1" runat="server" EnablePartialRendering="false"></cc1:ToolkitScriptManager>
    <asp:HiddenField ID="btnHiddenDtl1" runat="server" />
    <cc1:ModalPopupExtender ID="ModalPopupExtender1" runat="server" TargetControlID="btnHiddenDtl1" PopupControlID="Panel1"></cc1:ModalPopupExtender>
    <asp:Panel ID="Panel2" runat="server">
        <h3>Salary</h3>
        <asp:Label ID="lblError1" runat="server"></asp:Label>
        <p>
            <asp:Button ID="btnSearch" runat="server" Text="Search" OnClick="btnSearch_Click" />
            <asp:TextBox ID="txtMonthDateSearch" runat="server"></asp:TextBox>
            <cc1:CalendarExtender ID="txtMonthDateSearch_CalendarExtender" runat="server" TargetControlID="txtMonthDateSearch" Format="MMM-yyyy"></cc1:CalendarExtender>
            <asp:Button ID="btnReset" runat="server" Text="Reset" OnClick="btnReset_Click" />
        </p>
        <asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate>
            <asp:LinkButton ID="lbAddRec" runat="server" OnClick="lbAddRec_Click">Add Record</asp:LinkButton>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
            <asp:GridView ID="GV" runat="server" AutoGenerateColumns="false" AllowPaging="true" AllowSorting="true"
                OnPageIndexChanging="GV_PageIndexChanging" OnSorting="GV_Sorting">
                <Columns>
                    <asp:BoundField DataField="Month" HeaderText="Month" SortExpression="Month" />
                    <asp:TemplateField>
                        <ItemTemplate>
                            <asp:ImageButton ID="btnEdit" runat="server" AlternateText="Edit" OnClick="btnEdit_Click" />
                            <asp:ImageButton ID="btnDelete" runat="server" AlternateText="Delete" OnClick="btnDelete_Click" />
                        </ItemTemplate>
                    </asp:TemplateField>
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
                <asp:ValidationSummary ID="VS1" runat="server" />
            </ContentTemplate></asp:UpdatePanel>
            <h4><asp:Label ID="lblRecord" runat="server" Text="Add Record"></asp:Label></h4>
            <asp:Button ID="btnClose" runat="server" Text="Close" OnClick="btnClose_Click" />
            <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
                <asp:Label ID="lblMsg0" runat="server" Text="Date"></asp:Label>
                <asp:TextBox ID="txtMonthDate" runat="server" AutoPostBack="true" OnTextChanged="txtMonthDate_TextChanged"></asp:TextBox>
                <cc1:CalendarExtender ID="txtMonthDate_CalendarExtender" runat="server" TargetControlID="txtMonthDate" Format="dd/MM/yyyy"></cc1:CalendarExtender>
                <%-- ValidateDate runs from txtMonthDate_TextChanged; its own group keeps it out of Save's validation. --%>
                <asp:CustomValidator ID="CustomValidator1" runat="server" ControlToValidate="txtMonthDate" OnServerValidate="ValidateDate" ValidationGroup="MonthDate"></asp:CustomValidator>
            </ContentTemplate></asp:UpdatePanel>
            <div id="DivGvSal" runat="server">
                <asp:Panel ID="PanelGv" runat="server">
                    <asp:UpdatePanel ID="UpdatePanel8" runat="server"><ContentTemplate>
                        <asp:GridView ID="GvSal" runat="server" AutoGenerateColumns="false"
                            OnPageIndexChanging="GvSal_PageIndexChanging" OnSorting="GvSal_Sorting">
                            <Columns>
                                <asp:BoundField DataField="EmployeeID" HeaderText="Id" />
                                <asp:TemplateField HeaderText="Employee">
                                    <ItemTemplate><asp:Label ID="lblEmpName" runat="server" Text='<%# Eval("EmployeeName") %>'></asp:Label></ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Salary">
                                    <ItemTemplate><asp:Label ID="lblActualSal" runat="server" Text='<%# Eval("Salary") %>'></asp:Label></ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Present Days">
                                    <ItemTemplate><asp:TextBox ID="txtPresentDays" runat="server" AutoPostBack="true" OnTextChanged="txtPresentDays_TextChanged" Text='<%# Eval("PresentDays") %>'></asp:TextBox></ItemTemplate>
                                </asp:TemplateField>
                                <asp:TemplateField HeaderText="Total">
                                    <ItemTemplate><asp:TextBox ID="txtTotalSal" runat="server" Text='<%# Eval("TotSalary") %>'></asp:TextBox></ItemTemplate>
                                </asp:TemplateField>
                            </Columns>
                        </asp:GridView>
                    </ContentTemplate></asp:UpdatePanel>
                </asp:Panel>
            </div>
            <asp:Label ID="lblProfessionID" runat="server" style="display:none"></asp:Label>
            <asp:Label ID="lblSalId" runat="server" style="display:none"></asp:Label>
            <asp:Label ID="lblMonth" runat="server" style="display:none"></asp:Label>
            <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
                <asp:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
                <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
            </ContentTemplate></asp:UpdatePanel>
        </ContentTemplate></asp:UpdatePanel>
    </asp:Panel>
    <asp:UpdatePanel ID="UpdatePanel21" runat="server"><ContentTemplate>
        <asp:LinkButton ID="lnkMsg" runat="server"></asp:LinkButton>
        <cc1:ModalPopupExtender ID="ModalPopupExtenderMsg" runat="server" TargetControlID="lnkMsg" PopupControlID="PanelMessage" OkControlID="Button1"></cc1:ModalPopupExtender>
        <asp:Panel ID="PanelMessage" runat="server">
            <asp:Label ID="lblheader" runat="server"></asp:Label>
            <asp:Label ID="lblMessage" runat="server"></asp:Label>
            <asp:Button ID="Button1" runat="server" Text="OK" OnClick="Button1_Click" />
        </asp:Panel>
    </ContentTemplate></asp:UpdatePanel>
</asp:Content>
