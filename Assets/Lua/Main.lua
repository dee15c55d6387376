function Main()
    print("Main.lua: Main()")
end
