public class eu : Grab {
}
