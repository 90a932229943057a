/*
 * Checks the login page, the menu each authority sees, and logout, all through WebSession. Menu
 * sections are detected by element ids such as Admin, Masters and Salary. Users other than admin
 * are inserted straight into usermaster through DBConnection.
 */
using Xunit;

namespace LorvaFen.Tests
{
    public class LoginTests
    {
        [Fact]
        public void WrongPasswordOrEmptyUserIsRefused()
        {
            Assert.Equal("User id or password wrong!", WebSession.LoginAs("admin", "wrong").Text("lblError"));
            // An empty user id gets the same message as a wrong password.
            Assert.Equal("User id or password wrong!", WebSession.LoginAs("", "admin").Text("lblError"));
        }

        [Fact]
        public void AdminLandsOnMenuWithWholeMenu()
        {
            WebSession s = WebSession.LoginAs("admin", "admin");
            Assert.EndsWith("/Menu.aspx", s.Url);
            Assert.Equal("admin", s.Text("lbUser"));
            Assert.True(s.Has("Admin") && s.Has("Masters") && s.Has("Salary"));
            s.Get("Menu.aspx");
            // On the second visit, the last-login label is expected to hold more than a bare ".".
            Assert.NotEqual(".", s.Text("lbLastLogin"));
        }

        [Fact]
        public void UserAuthorityHidesAdminMenus()
        {
            // The clerk is inserted only when missing, so repeated runs do not add duplicate rows.
            new LorvaFenLib.DBConnection().Execute(
                "INSERT INTO usermaster (userid, password, employeeid, authority) SELECT 'clerk', 'clerk', 1, 'User' WHERE NOT EXISTS (SELECT 1 FROM usermaster WHERE userid = 'clerk')");
            WebSession s = WebSession.LoginAs("clerk", "clerk");
            Assert.Equal("clerk", s.Text("lbUser"));
            Assert.False(s.Has("Admin") || s.Has("Masters") || s.Has("Salary") || s.Has("InwardsTransaction"));
            Assert.True(s.Has("Sales") && s.Has("StockMaster"));
        }

        // A page without its own login check goes to login through the menu; a user whose row is gone
        // (deleted while logged in) gets no admin menus.
        [Fact]
        public void MenuWithoutLoginGoesToLoginAndWithoutUserRowHidesAdminMenus()
        {
            Assert.EndsWith("/login.aspx", new WebSession().Get("Menu.aspx").Url);
            string user = WebSession.Unique("gone");
            var db = new LorvaFenLib.DBConnection();
            db.Execute("INSERT INTO usermaster (userid, password, employeeid, authority) VALUES (@p0, 'pw', 1, 'User')", user);
            WebSession s = WebSession.LoginAs(user, "pw");
            db.Execute("DELETE FROM usermaster WHERE userid = @p0", user);
            // Only the first Has call fetches the menu again; the others read that same page.
            Assert.False(s.Get("Menu.aspx").Has("Admin") || s.Has("Masters") || s.Has("Salary"));
        }

        [Fact]
        public void LogoutReturnsToLogin()
        {
            WebSession s = WebSession.LoginAs("admin", "admin").PostBack("lbLogout");
            Assert.EndsWith("/login.aspx", s.Url);
            Assert.True(s.Has("txtUserId"));
            // The capitalised Login.aspx also serves the login form.
            Assert.True(s.Get("Login.aspx").Has("txtUserId"));
        }
    }
}
