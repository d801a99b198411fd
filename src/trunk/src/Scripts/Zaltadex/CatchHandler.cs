public class CatchHandler : Grab {
}
