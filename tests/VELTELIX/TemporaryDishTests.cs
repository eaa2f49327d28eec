using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using VELTELIX;
using VELTELIX.WXWebService;
using Xunit;

namespace BackEnd.Tests.VELTELIX
{
    /// <summary>
    /// The temporary-dish job (JC) of the bridge 008 without the service: the form writes the
    /// command file T1.TXT into the exchange folder, the test answers with R1.TXT and the window
    /// message 0x500 as the POS program does, and the form's reply handling ends the job.
    /// Needs an X display (test.sh starts Xvfb where there is none).
    /// </summary>
    public class TemporaryDishTests : IDisposable
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>Delivers the POS program's message to the form's own reply handling.</summary>
        private class Bridge : FrmMain3
        {
            public void Deliver(int lParam)
            {
                var m = Message.Create(IntPtr.Zero, 0x500, IntPtr.Zero, (IntPtr)lParam);
                DefWndProc(ref m);
            }
        }

        private readonly string _folder = Path.Combine(Path.GetTempPath(), "veltelix-" + Guid.NewGuid().ToString("N"));
        private readonly Bridge _form;

        public TemporaryDishTests()
        {
            Directory.CreateDirectory(_folder);
            _form = new Bridge();
            Control<TextBox>("txtPath").Text = _folder;
            Control<ComboBox>("cbBaseStation").SelectedIndex = 0;
        }

        public void Dispose()
        {
            _form.Dispose();
            Directory.Delete(_folder, true);
        }

        private T Control<T>(string name)
        {
            return (T)typeof(FrmMain3).GetField(name, Private).GetValue(_form);
        }

        /// <summary>Runs PdaTemporaryDish, returns the command it sent and its result after the reply.</summary>
        private bool SendTemporaryDish(string reply, out string[] command)
        {
            var dishes = new List<global::VELTELIX.Business.OrderDish>
            {
                new global::VELTELIX.Business.OrderDish
                {
                    DishType = "1", DishNo = "9001", Name = "宫保鸡丁加辣特大份", Unit = "份", Num = 2, UnitPrice = 38,
                    Spec = "[{\"Code\":\"01\",\"Descript\":\"少辣\"}]"
                }
            };
            var method = typeof(FrmMain3).GetMethod("PdaTemporaryDish", Private);
            var job = Task.Run(() => (bool)method.Invoke(_form, new object[] { (IiMenuServiceClient)null, dishes, "001", "A01" }));

            // The form shows the command in txtSend once the file is written and closed.
            var shown = Control<TextBox>("txtSend");
            for (var i = 0; i < 100 && shown.Text == ""; i++) Thread.Sleep(100);
            command = File.ReadAllLines(Path.Combine(_folder, "T1.TXT"), Encoding.Default);

            File.WriteAllText(Path.Combine(_folder, "R1.TXT"), reply, Encoding.Default);
            _form.Deliver(1);
            Assert.True(job.Wait(10000));
            return job.Result;
        }

        [Fact]
        public void TemporaryDish_Fails_WhenThePosProgramAnswersFailure()
        {
            var result = SendTemporaryDish("JC   001\r\n临时菜点菜失败：菜品不存在\r\n", out var command);

            Assert.False(result);
            // Table 7, dish number right-aligned 5, unit 4, name 14, quantity 4, price 4, "0",
            // spec 12, all counted in bytes of the ANSI code page; a name wider than its column is
            // cut without splitting a character.
            Assert.Equal(7 + 5 + 4 + 14 + 4 + 4 + 1 + 12 + 7, Encoding.Default.GetByteCount(command[1]));
        }
    }
}
