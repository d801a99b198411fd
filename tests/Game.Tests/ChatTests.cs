// The chat: two players in a Family Gathering room (the other one a remote player through the Photon stand-in)
// exchange lines; a baby's death in the online match, a player leaving and a player quitting show in the chat;
// leaving the room clears it; hiding it in the options stops it.
using System.Linq;
using UnityEngine.UI;
using Xunit;

public class ChatTests : Play
{
    static readonly string[] InARoomWithBob =
        { "type LobbyName Alice", "click Online", "click FamilyGathering", "wait 1.5", "remote join Bob" };

    static string Chat => Find<Text>("ChatText").text;

    /// <summary>
    /// True only for a SendRPCChat call with exactly these two arguments, sent to
    /// PhotonTargets.All.
    /// </summary>
    static bool Sent(string sender, string text) =>
        PhotonServer.SentRPCs.Any(r => r.method == "SendRPCChat" && r.args.SequenceEqual(new object[] { sender, text }) && Equals(r.target, PhotonTargets.All));

    [Fact]
    public void TwoPlayersInAFamilyGatheringRoomExchangeLines()
    {
        Type(InARoomWithBob);
        Type("remote say hi Alice", "press p1 Chat", "type InputField hello Bob", "press Return");
        // Bob's line comes first because it arrived first, and sending empties the input field.
        Assert.Equal("Bob: hi Alice\nAlice: hello Bob\n", Chat);
        Assert.True(Sent("Alice", "hello Bob"));
        Assert.Equal("", Find<InputField>("InputField").text);
        Assert.Empty(errors);
    }

    [Fact]
    public void TheBabysDeathInTheOnlineMatchShowsInEveryonesChat()
    {
        Type(InARoomWithBob);
        Type("click StartMatch", "wait 2", "remote rpc NetworkManager RematchAdd", "wait 5");
        Type("press p1 Interact", "hold p1 Forward", "wait 0.4", "release p1 Forward", "wait 4");
        // The death line is sent with an empty sender, and the chat shows it with no "name: "
        // prefix.
        Assert.Equal("Alice has died\n", Chat);
        Assert.True(Sent("", "Alice has died"));
        Assert.Contains("[Title] Baby wins!", screen.ToString());
        Assert.Equal(new[] { "Baby Wins" }, errors); // the game logs the win as an error
    }

    [Fact]
    public void APlayerLeavingTheRoomShowsInTheChat()
    {
        Type(InARoomWithBob);
        Type("remote leave");
        // Bob was the only other player, so his leaving adds both server lines.
        Assert.Equal("Server: A player has quit the game\nServer: All players have quit the game\n", Chat);
        Assert.True(Sent("Server", "A player has quit the game"));
        Assert.Empty(errors);
    }

    [Fact]
    public void APlayerQuittingFromThePauseMenuShowsInTheChat()
    {
        Type("type LobbyName Alice", "click LocalGame", "wait 0.5", "press p1 Menu", "click QuitToMainMenu");
        Assert.Equal("Alice has quit the game\n", Chat);
        Type("wait 1.2");
        // Splitting on the title counts its occurrences, which must be exactly two.
        Assert.Equal(2, screen.ToString().Split("[Title] Who's Your Daddy").Length - 1);
        Assert.Empty(errors);
    }

    [Fact]
    public void LeavingTheRoomClearsTheChat()
    {
        Type(InARoomWithBob);
        Type("remote say hi", "click LeaveRoom");
        Assert.Equal("", Chat);
        // After leaving, the room list shows the game name FG_TestRoom1.
        Assert.Contains("[GameName] FG_TestRoom1", screen.ToString());
        Assert.Empty(errors);
    }

    [Fact]
    public void AHiddenChatSendsNothing()
    {
        Type("click Options", "click HideChat", "click Back");
        Type(InARoomWithBob);
        Type("press p1 Chat", "type InputField hello", "press Return");
        Assert.Equal("", Chat);
        Assert.DoesNotContain(PhotonServer.SentRPCs, r => r.method == "SendRPCChat");
        Assert.Empty(errors);
    }

    [Fact]
    public void OnlyAnOpenChatSendsALineAndTheMenuButtonOrAnEmptyLineClosesItUnsent()
    {
        Type(InARoomWithBob);
        // Return with the chat closed sends nothing; the Menu button closes an open chat and
        // empties the typed text; Return on an empty line closes it unsent.
        Type("type InputField before opening", "press Return");
        Type("press p1 Chat", "type InputField never mind", "press p1 Menu", "press Return");
        Assert.Equal("", Find<InputField>("InputField").text);
        Type("press p1 Chat", "press Return", "press Return");
        Assert.Equal("", Chat);
        Assert.DoesNotContain(PhotonServer.SentRPCs, r => r.method == "SendRPCChat");
    }
}
