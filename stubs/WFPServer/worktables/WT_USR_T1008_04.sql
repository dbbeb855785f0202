-- 011 packing: @UserName when it is a packer (@UserNameInfo: the duty asked for).
SELECT UserName FROM 包装员 WHERE lower(UserName) = lower(@UserName) AND (职责 = @UserNameInfo OR coalesce(@UserNameInfo, '') = '');
