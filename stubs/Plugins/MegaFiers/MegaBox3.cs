// Stand-in for Mega Fiers' MegaBox3, the bounding box held in MegaModContext; nothing reads it.
public class MegaBox3 {
}
