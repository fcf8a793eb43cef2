// Stand-in for the other plug-ins whose namespaces the scripts name only in a `using`
// (BehaviourMachine, HighlightingSystem, Boomlagoon JSON, Spine, A* Pathfinding, Master Audio,
// Slide Menu); no type of theirs is used (SmartFox's namespaces are in stubs/Libs). A namespace
// with no type in it does not reach another assembly, so each holds one internal marker class.
namespace BehaviourMachine { static class Marker { } }
namespace HighlightingSystem { static class Marker { } }
namespace Boomlagoon.JSON { static class Marker { } }
namespace Spine { static class Marker { } }
namespace Pathfinding { static class Marker { } }
namespace DarkTonic.MasterAudio { static class Marker { } }
namespace CP.SlideMenu { static class Marker { } }
