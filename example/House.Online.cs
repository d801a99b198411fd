// The online menus: the main menu's "Online" connects to Photon; the online menu (with the list of open games,
// a row each) joins or creates a Family Gathering room in the "Public" lobby; the Family Gathering menu starts the
// match or leaves the room. The Great Dadlympics has its room menu, the dads' spawn point and the score board that
// Tab shows in its round.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class House
{
    static partial void BuildOnline()
    {
        var pnm = GameObject.Find("NetworkManager").GetComponent<PhotonNetworkManager>();
        var menu = GameObject.Find("Menu").GetComponent<MenuController>();
        pnm.lobbyInputField.onEndEdit.AddListener(pnm.ChangeLobbyName);

        var online = menu.menus[14];
        online.name = "OnlineMenu";
        Label("Title", online, "Online");
        pnm.listObj = Obj("GameList", online, typeof(RectTransform));
        pnm.scrollSize = pnm.listObj.GetComponent<RectTransform>();
        pnm.activeGamesText = Label("ActiveGames", online, "");
        pnm.gameJoiner = Prefab("GameJoiner", () =>
        {
            var row = Obj("GameJoiner", null, typeof(RectTransform));
            var join = Obj("JoinButton", row, typeof(RectTransform), typeof(Image)).AddComponent<JoinButton>();
            join.gameObject.AddComponent<Button>().onClick.AddListener(join.JoinGame);
            var joiner = row.AddComponent<GameJoiner>();
            joiner.gameName = Label("GameName", row, "");
            joiner.joinBtn = join.gameObject;
            return row;
        });
        Btn("FamilyGathering", online, () => pnm.ChangeTag("FG"), () => pnm.ChangeLobby("Public"));

        var fg = menu.menus[15];
        fg.name = "FamilyGatheringMenu";
        Label("Title", fg, "Family Gathering");
        Btn("StartMatch", fg, pnm.StartMatch_FG);
        Btn("LeaveRoom", fg, pnm.LeaveFamilyGathering, pnm.DisconnectGame, () => pnm.ChangeTag(""), () => menu.ChangeToMenu(14));
        Btn("Online", GameObject.Find("MainMenu"), pnm.ConnectToPhoton, () => menu.ChangeToMenu(14));

        Btn("GreatDadlympics", online, () => pnm.ChangeTag("TGD"), () => pnm.ChangeLobby("Public"));
        var tgd = menu.menus[18];
        tgd.name = "DadlympicsMenu";
        Label("Title", tgd, "The Great Dadlympics");
        Btn("StartDadlympics", tgd, pnm.StartMatch_FG);
        pnm.DadlympicsSpawnPoints = new[] { Obj("DadlympicsSpawn", null).transform };
        pnm.DadlympicsSpawnPoints[0].position = new Vector3(0, 1, 0);
        var hud = GameObject.Find("Canvas");
        var board = Obj("ScoreBoard", hud, typeof(RectTransform));
        var scores = Obj("AllScores", hud).AddComponent<DadlympicsScoreTracker>();
        scores.gameState = GameObject.Find("GameStateController").GetComponent<GameStateController>();
        scores.scoreSlots = Enumerable.Range(0, 4).Select(i => Obj("Slot" + i, board, typeof(RectTransform))).ToArray();
        foreach (var slot in scores.scoreSlots) { Label("Name", slot, ""); Label("Score", slot, ""); }
        Add<DadlympicsUI>("DadlympicsUI", hud).allScores = board;
    }
}
