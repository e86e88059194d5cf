/*
 * Runs firmware updates against a ReceiverUnit in three ways: from the dialog that Expert Mode
 * opens, from the program's entry point, and from a FirmwareUpdate form built directly. Upd writes
 * a temporary UPD file: a header with the ID and revision as two-byte values and the start and
 * length as four-byte values, in BitConverter's byte order, followed by the data. Successful runs
 * are checked on the unit: it has left the boot loader, the flash holds the image from 0x100, four
 * pages were written and the word checksum passed. Failing runs are checked through the message
 * box texts, the output box and the upgrade button being enabled again.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static ModbusReceiverSetup.Tests.Ui;

namespace ModbusReceiverSetup.Tests
{
    public class FirmwareUpdateTests
    {
        // 300 image bytes from 0x100: pages 2 to 4 and the checksum's page 111 are not all 0xFF.
        static readonly byte[] image = Enumerable.Range(0, 300).Select(i => (byte)(i * 7)).ToArray();

        static string Upd(ushort id, ushort revision, uint start, uint length, byte[] data)
        {
            string path = Path.GetTempFileName();
            // The header is 2 + 2 + 4 + 4 = 12 bytes. The length field is written as given, so a
            // file can claim more data than it carries.
            byte[] header = BitConverter.GetBytes(id).Concat(BitConverter.GetBytes(revision)).Concat(BitConverter.GetBytes(start)).Concat(BitConverter.GetBytes(length)).ToArray();
            File.WriteAllBytes(path, header.Concat(data).ToArray());
            return path;
        }

        static void AssertImageReachedTheUnit(Link link)
        {
            // The unit leaves the boot loader only on command 0x63, which also runs its image
            // check.
            Assert.True(Wait(() => !link.unit.bootLoader));
            Assert.Equal(image, link.unit.flash.Skip(0x100).Take(image.Length));
            // Three 128-byte pages from 0x100 (0x100 to 0x27F) cover the 300 image bytes, and one
            // more holds the checksum, making four in all.
            Assert.Equal(4, link.unit.pagesWritten);
            // With revision 1 the unit sums 16-bit words over 0x3800 bytes, and page 111 (0x3780)
            // is the last page in that range. imageOk means that sum came to 0.
            Assert.True(link.unit.imageOk);
        }

        [Fact]
        public void UpdateFromTheDialogThatExpertModeOpens()
        {
            string file = Upd(1, 1, 0x100, 300, image);
            using (Link link = new Link())
            using (ExpertModeForm form = new ExpertModeForm(link.port, 1))
            using (Timer choose = new Timer { Interval = 100 })
            {
                // The update runs inside the click on button_fw_update, so the dialog is found and
                // driven from timer ticks that fire every 100 ms until it appears.
                choose.Tick += (s, e) =>
                {
                    FirmwareUpdate update = Application.OpenForms.OfType<FirmwareUpdate>().FirstOrDefault();
                    if (update == null)
                        return;
                    // The timer is stopped first, so a later tick cannot click the upgrade button
                    // a second time.
                    choose.Stop();
                    // The file is set through the private filename field and the button is enabled
                    // by hand, in place of choosing a file in the dialog.
                    typeof(FirmwareUpdate).GetField("filename", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(update, file);
                    Get<Button>(update, "button_upgrade").Enabled = true;
                    Get<Button>(update, "button_upgrade").PerformClick();
                };
                choose.Start();
                // "Update complete." must be the only message box shown during the whole click.
                Assert.Equal(new[] { "Update complete." }, MessageBoxes(() => Click(form, "button_fw_update")));
                AssertImageReachedTheUnit(link);
            }
        }

        [Fact]
        public void StartWithAFileUpdatesByItself()
        {
            string file = Upd(1, 1, 0x100, 300, image);
            using (Link link = new Link())
            {
                // The arguments are the port, Modbus address 1 and the file. With these the update
                // runs with no click, and it must show exactly one message box.
                Assert.Equal(new[] { "Update complete." }, MessageBoxes(() => typeof(FirmwareUpdate).Assembly.EntryPoint.Invoke(null, new object[] { new[] { link.toolPath, "1", file } })));
                AssertImageReachedTheUnit(link);
            }
        }

        [Fact]
        public void RefusedEraseStopsBeforeAnyPageIsWritten()
        {
            // erase=nak makes the unit answer the erase command with 0x6F in the command byte.
            using (Link link = new Link("erase=nak"))
            using (FirmwareUpdate form = new FirmwareUpdate(link.port, 1, 1, Upd(1, 1, 0x100, 300, image)))
            {
                Assert.Equal(new[] { "No flash erase, wrong reply!" }, MessageBoxes(() => Click(form, "button_upgrade")));
                // No page may follow a refused erase, and the upgrade button must be enabled
                // again.
                Assert.Equal(0, link.unit.pagesWritten);
                Assert.True(Get<Button>(form, "button_upgrade").Enabled);
            }
        }

        [Fact]
        public void StartOnAMissingPortShowsTheOpenError()
        {
            // Only a port name is given and opening it fails, so exactly one message box must
            // start with the open error.
            var texts = MessageBoxes(() => typeof(FirmwareUpdate).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "/dev/no-such-port" } }));
            Assert.StartsWith("Cannot open /dev/no-such-port", Assert.Single(texts));
        }

        [Fact]
        public void UnusableFilesAreRefused()
        {
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".upd");
            // The header claims 300 bytes, but only 299 follow.
            string cutShort = Upd(1, 1, 0x100, 300, image.Take(299).ToArray());
            // A start of 131000 plus 100 bytes ends at 131100, past 0x20000 = 131072, the size of
            // the unit's flash.
            string tooBig = Upd(1, 1, 131000, 100, new byte[100]);
            // The unit reports revision 2, while every file here says revision 1.
            using (Link link = new Link("rev=2"))
            {
                foreach (var (file, error) in new[] { (missing, "ERROR 1"), (cutShort, "ERROR 2"), (tooBig, "ERROR 3") })
                {
                    using (FirmwareUpdate form = new FirmwareUpdate(link.port, 1, 1, file))
                    {
                        Assert.Equal(new[] { "Cannot read update file." }, MessageBoxes(() => Click(form, "button_upgrade")));
                        // The output box holds only the file error line, so the file is checked
                        // before anything else is reported.
                        Assert.Equal("Reading UPD file: " + error + "\r\n", Text(form, "tbOutput"));
                        Assert.True(Get<Button>(form, "button_upgrade").Enabled);
                    }
                }

                // This file is readable and its ID matches the unit's hardware ID 1; only the
                // revision differs.
                using (FirmwareUpdate form = new FirmwareUpdate(link.port, 1, 1, Upd(1, 1, 0x100, 300, image)))
                {
                    Assert.Equal(new[] { "Incompatible update file." }, MessageBoxes(() => Click(form, "button_upgrade")));
                    Assert.Contains("Incompatible update file.", Text(form, "tbOutput"));
                    // The unit's flash starts all zero and an erase fills it with 0xFF, so all
                    // zero shows no erase was done.
                    Assert.True(link.unit.flash.All(b => b == 0));
                }
            }
        }
    }
}
