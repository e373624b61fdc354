// Namespaces of the game's own that its files import; no type of theirs is used.
namespace AlleLia { }
namespace HDCommon { }
namespace GameDefine { }
namespace GameHeader { }
namespace HDEncrypt { }
namespace HDBack { }
namespace GameDataEncoding { }
