/*
 * Drives the whole program against a Server object whose files the tests read and write by
 * indexer. The App helper clicks, types, answers dialogs through Press and reads controls through
 * Ui, while App.Hears waits for expected text in the program's output. Each test nests App inside
 * Server, so the app is disposed before the server. Server.Down takes one protocol away so a test
 * can check the fallback path. The update tests get a fresh target folder from Target and write
 * its path into the update-info text through Windows.
 */
using System.IO;
using System.IO.Compression;
using Dbasic.EnhancedControls;
using Xunit;

namespace Madlibs.Tests
{
    public class ServerTests
    {
        [Fact]
        public void A_message_long_enough_and_signed_with_a_full_name_arrives_on_the_server()
        {
            using (Server server = new Server())
            using (App app = new App())
            {
                app.Click("Send Message to RenraDex");
                // "Too short" has nine characters, one under the ten the dialog at the next step
                // demands, so this Send must be refused.
                app.Type("Too short", "__emailer_textbox2");
                app.Click("Send");
                Assert.StartsWith("The message has to be at least ten characters", app.Press("Invalid Input", "OK"));
                // Appending " no more" gives "Too short no more", 17 characters, which passes the
                // length check and moves the form on to asking for the name.
                app.Type(" no more", "__emailer_textbox2");
                app.Click("Send");
                CEnhancedTextBox instructions = app.Find<CEnhancedTextBox>("__emailer_textbox1");
                Assert.StartsWith("Please enter your first and last name", app.Ui(() => instructions.Text));
                // A single word is refused because the name check wants a first and a last name
                // separated by a space.
                app.Type("Jane", "__emailer_textbox2");
                app.Click("Send");
                Assert.StartsWith("Please enter your first and last name separated by a space", app.Press("Invalid Input", "OK"));
                CEnhancedTextBox name = app.Find<CEnhancedTextBox>("__emailer_textbox2");
                // Selecting all first makes the typed "Jane Doe" replace "Jane" instead of being
                // appended to it.
                app.Post(() => name.SelectAll());
                app.Type("Jane Doe", "__emailer_textbox2");
                app.Click("Send");
                Assert.Equal("Your message has been submitted. Thanks!", app.Press("Emailer", "OK"));
                // The message is stored under the sender's name as the file name. The file opens
                // with a "Message written on" line, and the text sits on a line of its own ending
                // in CRLF.
                Assert.Contains("\nToo short no more\r\n", server["Jane Doe.txt"]);
                Assert.StartsWith("Message written on ", server["Jane Doe.txt"]);
                CEnhancedForm window = app.Find<CEnhancedForm>("__emailer_form1");
                Assert.False(app.Ui(() => window.Visible));
                // The second message is sent without being asked for a name again, and its text
                // ends up in the same "Jane Doe.txt" file.
                app.Click("Send Message to RenraDex");
                app.Type("Hello again, RenraDex", "__emailer_textbox2");
                app.Click("Send");
                Assert.Equal("Your message has been submitted. Thanks!", app.Press("Emailer", "OK"));
                Assert.Contains("\nHello again, RenraDex\r\n", server["Jane Doe.txt"]);
                Assert.False(app.Ui(() => window.Visible));

                // With FTP down the send fails. The app reports it, schedules TrySendingAgain.exe
                // through a RunAppAtTime line, and leaves the form visible so that Cancel is what
                // closes it.
                server.Down("FTP");
                app.Click("Send Message to RenraDex");
                app.Type("Are you there?", "__emailer_textbox2");
                app.Click("Send");
                Assert.StartsWith("We are sorry, but we are unable to send your message", app.Press("Emailer", "OK"));
                App.Hears("RunAppAtTime: " + App.Dir + "\\TrySendingAgain.exe at ");
                Assert.True(app.Ui(() => window.Visible));
                app.Click("Cancel");
                Assert.False(app.Ui(() => window.Visible));
            }
        }

        [Fact]
        public void An_announcement_on_the_server_is_shown_and_otherwise_there_is_none()
        {
            using (Server server = new Server())
            using (App app = new App())
            {
                // With no announcement.txt the app says there is none. Once the file exists, its
                // text is shown under the announcement title. With HTTP down, the app shows the
                // no-announcement message again instead of an error.
                app.Click("Check for Announcements");
                Assert.Equal("There are no new important announcements at this time.", app.Press("Check for Announcements", "OK"));
                server["announcement.txt"] = "Stories are free today.";
                app.Click("Check for Announcements");
                Assert.Equal("Stories are free today.", app.Press("THIS IS A PUBLIC RENRADEX ANNOUNCEMENT.", "OK"));
                server.Down("HTTP");
                app.Click("Check for Announcements");
                Assert.Equal("There are no new important announcements at this time.", app.Press("Check for Announcements", "OK"));
            }
        }

        [Fact]
        public void The_same_version_on_the_server_is_no_update()
        {
            using (Server server = new Server())
            using (App app = new App())
            {
                // The update-info text has four newline-separated parts: the version, the archive
                // name on the server, the target path and the change notes. Version 1.0 is the
                // running one, as the error log at 122 shows, so no update is offered.
                server["Madlibs.upd"] = "1.0\nMadlibs.zip\n\\tmp\\Madlibs.zip\nNothing new";
                app.Click("Check for Updates");
                Assert.Equal("There are no updates available for this program.", app.Press("Update Request", "OK"));
            }
        }

        [Fact]
        public void A_newer_version_shows_its_changes_then_unzips_into_its_folder_and_restarts()
        {
            string folder = Target();
            using (Server server = new Server())
            using (App app = new App())
            {
                // The archive is created in the server folder with one entry, stories/new.txt.
                // Disposing the writer and then the archive finishes the zip before the app
                // downloads it.
                using (ZipArchive zip = ZipFile.Open(Path.Combine(server.Folder, "update.zip"), ZipArchiveMode.Create))
                using (StreamWriter entry = new StreamWriter(zip.CreateEntry("stories/new.txt").Open()))
                    entry.Write("A new story");
                // The target path puts update.zip inside the fresh folder, and the assert at 104
                // shows the entries are extracted next to that path.
                server["Madlibs.upd"] = "2.0\nupdate.zip\n" + Windows(Path.Combine(folder, "update.zip")) + "\nBetter stories";
                app.Click("Check for Updates");
                // Answering Yes here shows the change notes in the updater text box before the
                // download is confirmed. The next test answers No and goes straight to the
                // Downloader.
                Assert.StartsWith("Madlibs version 2.0 is now available!", app.Press("Updater", "Yes"));
                CEnhancedTextBox changes = app.Find<CEnhancedTextBox>("__updater_updates");
                Assert.Equal("Better stories", app.Ui(() => changes.Text));
                app.Click("Close Addendum");
                app.Press("Downloader", "Yes");
                app.Press("Update!", "OK");
                // Ends waits for the program to exit. After that, the extracted story must exist
                // and a restart of Madlibs.exe must have been scheduled.
                Assert.True(app.Ends());
                Assert.Equal("A new story", File.ReadAllText(Path.Combine(folder, "stories", "new.txt")));
                App.Hears("RunAppAtTime: " + Path.Combine(App.Dir, "Madlibs.exe") + " at ");
            }
        }

        [Fact]
        public void A_download_that_is_no_zip_is_reported_to_the_server_or_else_kept_to_send_later()
        {
            string folder = Target();
            using (Server server = new Server())
            using (App app = new App())
            {
                // "not a zip" cannot be opened as an archive. The failure is written to
                // errorlog.txt as the program name, version and file, separated by tabs, and the
                // bad download is not left in the target folder.
                server["update.zip"] = "not a zip";
                server["Madlibs.upd"] = "2.0\nupdate.zip\n" + Windows(Path.Combine(folder, "update.zip")) + "\nBetter stories";
                app.Click("Check for Updates");
                app.Press("Updater", "No");
                app.Press("Downloader", "Yes");
                Assert.StartsWith("The file that was downloaded is corrupted", app.Press("Update Unsuccessful", "OK"));
                Assert.Equal("Madlibs\t1.0\tupdate.zip is reported as corrupted.\n", server["errorlog.txt"]);
                Assert.False(File.Exists(Path.Combine(folder, "update.zip")));

                // With HTTP down, the same report goes to error.dat in the program folder with
                // newlines in place of tabs, and TrySendingErrorAgain.exe is scheduled.
                server.Down("HTTP");
                app.Click("Check for Updates");
                app.Press("Updater", "No");
                app.Press("Downloader", "Yes");
                app.Press("Update Unsuccessful", "OK");
                Assert.Equal("Madlibs\n1.0\nupdate.zip is reported as corrupted.\n", File.ReadAllText(Path.Combine(App.Dir, "error.dat")));
                App.Hears("RunAppAtTime: " + App.Dir + "\\TrySendingErrorAgain.exe at ");
            }
        }

        private static string Target()
        {
            // Deleting and recreating the folder makes each update test start from an empty
            // folder, so a file left by an earlier run cannot satisfy its asserts.
            string folder = Path.Combine(Path.GetTempPath(), "madlibs-update");
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// The path as the program's update-info file writes it, with backslashes.
        /// </summary>
        private static string Windows(string path)
        {
            return path.Replace('/', '\\');
        }
    }
}
