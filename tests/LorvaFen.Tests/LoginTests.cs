using Xunit;

namespace LorvaFen.Tests
{
    public class LoginTests
    {
        [Fact]
        public void WrongPasswordOrEmptyUserIsRefused()
        {
            Assert.Equal("User id or password wrong!", WebSession.LoginAs("admin", "wrong").Text("lblError"));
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
            Assert.NotEqual(".", s.Text("lbLastLogin"));
        }

        [Fact]
        public void UserAuthorityHidesAdminMenus()
        {
            new LorvaFenLib.DBConnection().Execute(
                "INSERT INTO usermaster (userid, password, employeeid, authority) SELECT 'clerk', 'clerk', 1, 'User' WHERE NOT EXISTS (SELECT 1 FROM usermaster WHERE userid = 'clerk')");
            WebSession s = WebSession.LoginAs("clerk", "clerk");
            Assert.Equal("clerk", s.Text("lbUser"));
            Assert.False(s.Has("Admin") || s.Has("Masters") || s.Has("Salary") || s.Has("InwardsTransaction"));
            Assert.True(s.Has("Sales") && s.Has("StockMaster"));
        }

        [Fact]
        public void LogoutReturnsToLogin()
        {
            WebSession s = WebSession.LoginAs("admin", "admin").PostBack("lbLogout");
            Assert.EndsWith("/login.aspx", s.Url);
            Assert.True(s.Has("txtUserId"));
            Assert.True(s.Get("Login.aspx").Has("txtUserId"));
        }
    }
}
