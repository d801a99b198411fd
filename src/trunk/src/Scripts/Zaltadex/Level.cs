public class Level : Grab {
}
