using System.Collections.Generic;
using System.ServiceModel;
using System.Windows.Forms;
using WelnoMex.SysLicensingWebService;
using Xunit;

namespace WelnoMex.Tests
{
    public class ActivationTests : System.IDisposable
    {
        private static OrderDetails s_lastOrder;
        private ServiceHost m_host;

        /// <summary>
        /// The test's own licensing service: it refuses every order with LICENSE_EXPIRED.
        /// </summary>
        [ServiceBehavior(UseSynchronizationContext = false)]
        private class RefusingService : ISysLicensingWebService
        {
            public void DoWork()
            {
            }

            public ErrorCodes Activate(OrderDetails p_OrderDetails)
            {
                s_lastOrder = p_OrderDetails;
                return ErrorCodes.LICENSE_EXPIRED;
            }

            public void init(OrderDetails obj)
            {
            }
        }

        public ActivationTests()
        {
            GPLSManagerTests.FreshDatabase();
            s_lastOrder = null;
            m_host = new ServiceHost(typeof(RefusingService));
            m_host.AddServiceEndpoint(typeof(ISysLicensingWebService), new BasicHttpBinding(), new SysLicensingWebServiceClient().Endpoint.Address.Uri);
            m_host.Open();
        }

        public void Dispose()
        {
            m_host.Close();
        }

        /// <summary>
        /// Starts the launcher: on its activation form each set of texts is typed and Activate pressed, then Cancel.
        /// </summary>
        private static List<Form> Activate(params string[][] p_inputs)
        {
            return Modal.Answer(() => new GPLSManager(), f =>
            {
                if (!(f is FrmActivation))
                {
                    Modal.Press(f, "OK");
                    return;
                }
                foreach (string[] input in p_inputs)
                {
                    Modal.Fill(f, input);
                    Modal.Press(f, "Activate");
                }
                Modal.Press(f, "Cancel");
            });
        }

        [Fact]
        public void GoodInputReachesTheServiceWhoseRefusalIsShownAndTheRecordStaysDemo()
        {
            List<Form> forms = Activate(new[] { "1001", "user@example.com", "CODE-1" });

            Assert.Equal(2, forms.Count);
            Assert.Contains(MessageClass.LICENSE_EXPIRED, Modal.Texts(forms[1]));
            Assert.Equal("1001", s_lastOrder.OrderNumber);
            Assert.Equal("user@example.com", s_lastOrder.EmailAddress);
            Assert.Equal("CODE-1", s_lastOrder.ActivationCode);
            Assert.Equal("PrinoVex", s_lastOrder.ProductName);
            Assert.Equal("DEMO", GPLSManagerTests.Decrypted("TB23", "PTYPE"));
            Assert.Null(GPLSManagerTests.ProductArguments(1000));
        }

        [Fact]
        public void AnEmptyFieldOrAMalformedEmailIsRefusedBeforeTheService()
        {
            List<Form> forms = Activate(new[] { "1001", "user@example.com", "" }, new[] { "1001", "abc", "CODE-1" });

            Assert.Equal(3, forms.Count);
            Assert.Contains(MessageClass.ENTER_ALL_DETAILS, Modal.Texts(forms[1]));
            Assert.Contains(MessageClass.Email_ID_NOT_PROPER, Modal.Texts(forms[2]));
            Assert.Null(s_lastOrder);
        }

        [Fact]
        public void UpdateDemotoFullStoresFullClosesTheFormAndStartsTheProductWithFull101()
        {
            bool? raised = null;
            bool closing = false, closedByItself = false;

            Modal.Answer(() => new GPLSManager(), f =>
            {
                f.FormClosing += (sender, e) => closing = true;
                ObjectHolder.m_GplsManager.eCheckDbUpdateStatus += flag => raised = flag;
                ObjectHolder.m_GplsManager.UpdateDemotoFull("ACT-42");
                closedByItself = closing;
                f.Close();
            });

            Assert.True(raised);
            Assert.True(closedByItself);
            Assert.Equal("FULL", GPLSManagerTests.Decrypted("TB23", "PTYPE"));
            Assert.Equal("ACT-42", GPLSManagerTests.Decrypted("TB28", "PCTCDE"));
            Assert.Equal("FULL 101", GPLSManagerTests.ProductArguments());
        }

        [Fact]
        public void UpdateDemotoFullWithAChangedProductShowsTheTamperAlert()
        {
            GPLSManagerTests.StartInDemo();
            List<Form> forms = null;
            GPLSManagerTests.WithChangedFile(GPLSManagerTests.Dir + "PrinoVex.exe", () =>
            {
                GPLSManager manager = GPLSManagerTests.StartInDemo();
                forms = Modal.Answer(() => manager.UpdateDemotoFull("ACT-42"), f => Modal.Press(f, "OK"));
            });

            Assert.Contains(MessageClass.Taper_Message, Modal.Texts(Assert.Single(forms)));
            Assert.Null(GPLSManagerTests.ProductArguments(1000));
        }
    }
}
