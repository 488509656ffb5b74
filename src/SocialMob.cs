// The social helpers' namespace; the game imports it and names no type from it.
namespace SocialMob
{
}
