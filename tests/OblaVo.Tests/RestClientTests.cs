using System.Threading.Tasks;
using ElveTro.Models;
using Newtonsoft.Json;
using PrineRo.FHttpClient;
using Xunit;

namespace OblaVo.Tests
{
    [Collection("Bank")]
    public class RestClientTests
    {
        const string Account = "001100100000101";
        readonly BankFixture bank;
        readonly FSwitchInputHeaders headers = new FSwitchInputHeaders { MobileNo = "9876543210" };

        public RestClientTests(BankFixture bank) => this.bank = bank;

        [Fact]
        public async Task EnvelopeComesBackWithTheBalanceInBody()
        {
            var response = await new RestClient().Invoke<FSwitchBalanceEnqRequest, FResponse>(new FSwitchBalanceEnqRequest { AccountNumber = Account }, headers, "N");

            Assert.Equal(0, response.Error.Code);
            Assert.Equal(bank.Bank.Find(Account).Account.Balance, JsonConvert.DeserializeObject<AccountBalanceDto>(response.Body).TotalBalance);
        }

        [Fact]
        public async Task BareResponseIsUnwrappedFromBody()
        {
            var balance = await new RestClient().Invoke<FSwitchBalanceEnqRequest, AccountBalanceDto>(new FSwitchBalanceEnqRequest { AccountNumber = Account }, headers);
            var statement = await new RestClient().Invoke<FSwitchMiniStatementRequest, MiniStatementDto>(new FSwitchMiniStatementRequest { AccountNumber = Account }, headers);

            Assert.Equal(bank.Bank.Find(Account).Account.Balance, balance.TotalBalance);
            Assert.Equal(bank.Bank.Find(Account).Account.Ledger[^1].Description, statement.TransactionLists[0].Descb);
        }

        [Fact]
        public async Task ErrorEnvelopeIsReturnedAsIsOrThrownForBareResponse()
        {
            var request = new FSwitchBalanceEnqRequest { AccountNumber = "999999999999999" };

            var response = await new RestClient().Invoke<FSwitchBalanceEnqRequest, FResponse>(request, headers);
            var ex = await Assert.ThrowsAsync<RestClientException>(() => new RestClient().Invoke<FSwitchBalanceEnqRequest, AccountBalanceDto>(request, headers));

            Assert.NotEqual(0, response.Error.Code);
            Assert.Equal(response.Error.Message, ex.ServerMessage);
        }

        [Fact]
        public async Task NonSuccessStatusThrowsWithStatusCode()
        {
            var ex = await Assert.ThrowsAsync<RestClientException>(() => new RestClient().Invoke<UnknownRequest, FResponse>(new UnknownRequest(), headers));

            Assert.Equal(404, ex.StatusCode);
            Assert.Contains(nameof(UnknownRequest), ex.ServerMessage);
        }

        class UnknownRequest { }
    }
}
