public class ChoreItem : Grab {
}
