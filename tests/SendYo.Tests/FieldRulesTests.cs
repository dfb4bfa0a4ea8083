/*
 * Tests Form1's rules between the users, link and location boxes. Each test sets the private text
 * boxes' Text through reflection and reads back Text and Enabled, so it relies on the form's
 * change handlers running on each assignment. NewForm and Field are also used by SendTests to
 * build and fill its forms. The assembly attribute below runs every test in the assembly one at a
 * time, so forms, saved settings and the process-wide proxy of one test never overlap another.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SendYo.Tests
{
    public class FieldRulesTests
    {
        // A new Form1 with its fields emptied, since a Send in another test may have saved some.
        internal static Form1 NewForm()
        {
            var form = new Form1();
            foreach (var name in new[] { "txtAPIkey", "txtLink", "txtLocation", "txtUsers" })
                Field<TextBox>(form, name).Text = "";
            return form;
        }

        internal static T Field<T>(Form1 form, string name)
        {
            // GetField gives null for a name Form1 does not declare as a non-public instance
            // field, and the GetValue call then throws NullReferenceException; a T that does not
            // match the field's type throws InvalidCastException.
            return (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        [Fact]
        public void StartsWithItsFieldsAndButtons()
        {
            using (var form = new Form1())
            {
                Assert.Equal("SendYo", form.Text);
                Assert.NotNull(form.Icon);
                // Controls.Count counts only the form's direct children, so moving a control into
                // a panel or group box changes this number.
                Assert.Equal(13, form.Controls.Count);
            }
        }

        [Fact]
        public void LinkClearsAndLocksLocation()
        {
            using (var form = NewForm())
            {
                var location = Field<TextBox>(form, "txtLocation");
                // Users come first, since the location box is unlocked only while users has text.
                Field<TextBox>(form, "txtUsers").Text = "BOB";
                location.Text = "1;2";
                // The link is set after the location, so this shows that a link typed later clears
                // a location that is already there.
                Field<TextBox>(form, "txtLink").Text = "http://example.com";
                Assert.Equal("", location.Text);
                Assert.False(location.Enabled);
                Assert.False(Field<Button>(form, "btnGeocode").Enabled);
            }
        }

        [Fact]
        public void LocationClearsAndLocksLink()
        {
            using (var form = NewForm())
            {
                var link = Field<TextBox>(form, "txtLink");
                link.Text = "http://example.com";
                Field<TextBox>(form, "txtLocation").Text = "1;2";
                Assert.Equal("", link.Text);
                Assert.False(link.Enabled);
                // Emptying the location, not clearing the link, is what unlocks the link again.
                Field<TextBox>(form, "txtLocation").Text = "";
                Assert.True(link.Enabled);
            }
        }

        [Fact]
        public void LocationUnlocksOnlyWithUsersAndNoLink()
        {
            using (var form = NewForm())
            {
                var location = Field<TextBox>(form, "txtLocation");
                var users = Field<TextBox>(form, "txtUsers");
                var link = Field<TextBox>(form, "txtLink");
                // The link is set before the users, so the location stays locked even once users
                // has text.
                link.Text = "http://example.com";
                users.Text = "BOB";
                Assert.False(location.Enabled);
                link.Text = "";
                Assert.True(location.Enabled);
                Assert.True(Field<Button>(form, "btnGeocode").Enabled);
            }
        }

        [Fact]
        public void ClearingUsersClearsAndLocksLocation()
        {
            using (var form = NewForm())
            {
                var location = Field<TextBox>(form, "txtLocation");
                var users = Field<TextBox>(form, "txtUsers");
                users.Text = "BOB";
                location.Text = "1;2";
                // Clearing users, which the location depends on, also clears the location while
                // leaving the link usable.
                users.Text = "";
                Assert.Equal("", location.Text);
                Assert.False(location.Enabled);
                Assert.False(Field<Button>(form, "btnGeocode").Enabled);
                Assert.True(Field<TextBox>(form, "txtLink").Enabled);
            }
        }
    }
}
