// Only passed to the neutral hooks of MultipartBodyController; no member is named here.
public enum Orient
{
}
